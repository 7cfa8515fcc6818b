/*
 * Holds port, baud rate and timeout settings as required integers, plus a selected baud rate and a
 * list of baud-rate choices built once from the PSBaudRate enum. That list lives in a static
 * field, so every instance shares it.
 */
namespace Meldelia.SynoVan.Domain.MainModule.Entities.CommonMetadata
{
    using System;
    using System.Collections.Generic;

    using Meldelia.SynoVan.Infrastructure.CrossCutting.Globalization.Resources;

    #region Using Directives

    using System.ComponentModel.DataAnnotations;

    #endregion

    public class GPRSModel
    {
        /// <summary>
        /// Stays null until the first read of BaudRates, after which every instance returns this
        /// same list object.
        /// </summary>
        private static List<WildCard> baudRates = null;

        public GPRSModel()
        { }

        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_Port")]
        public int Port { get; set; }

        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_BaudRate")]
        public int Baudrate { get; set; }

        [Required(ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [DataType(DataType.Text, ErrorMessageResourceType = typeof(Language), ErrorMessageResourceName = "Caption_Required")]
        [Display(ResourceType = typeof(Language), Name = "Caption_Timeout")]
        public int Timeout { get; set; }

        public WildCard SelectedBaudRate { get; set; }

        public List<WildCard> BaudRates
        {
            get
            {
                if (baudRates == null)
                {
                    baudRates = new List<WildCard>();
                    int baudRate = 0;
                    // Enum.GetValues yields the members in order of their underlying values, which
                    // sets the order of the choices.
                    foreach (PSBaudRate psBaudRate in Enum.GetValues(typeof(PSBaudRate)))
                    {
                        // Removes every "B" from the member name and parses the rest, so a member
                        // named B9600 gives 9600; a name that still holds non-digits makes
                        // int.Parse throw FormatException.
                        baudRate = int.Parse(psBaudRate.ToString().Replace("B", ""));
                        // Description and Id carry the same number, once as text and once as an
                        // integer.
                        baudRates.Add(new WildCard() { Description = baudRate.ToString(), Id = baudRate });
                    }
                }
                // Returns the shared list itself, so a change made through one caller is seen by
                // all later readers.
                return baudRates;
            }
        }
    }
}
