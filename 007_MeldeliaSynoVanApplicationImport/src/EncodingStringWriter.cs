/*
 * A StringWriter that reports the encoding passed to its constructor instead of the default
 * UTF-16, so an XmlWriter built over it writes that encoding in its XML declaration.
 */
using System.Text;
using System.IO;

namespace Meldelia.SynoVan.Application.ImportExport.Main
{
    public class EncodingStringWriter : StringWriter
    {
        private readonly Encoding encoding;
        public EncodingStringWriter(Encoding encoding)
        {
            this.encoding = encoding;
        }

        public override Encoding Encoding
        {
            get
            {
                return encoding;
            }
        }
        
    }
}
