<?xml version="1.0" encoding="utf-8"?>
<!-- Maps a mobile export file to the list of DeviceDTO that MobileImporter deserializes (the XmlSerializer
     form of List<DeviceDTO>). The mobile file holds one Device element per meter under Devices, its values
     as attributes: Id, Type (a PSDeviceType name), Serial, Description and Client. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="xml" indent="yes" />
  <xsl:template match="/">
    <ArrayOfDeviceDTO>
      <xsl:for-each select="Devices/Device">
        <DeviceDTO DeviceId="{@Id}" Description="{@Description}" SerialNo="{@Serial}" ClientId="{@Client}">
          <Client>
            <ClientId><xsl:value-of select="@Client" /></ClientId>
            <Description><xsl:value-of select="@Client" /></Description>
          </Client>
          <DeviceType><xsl:value-of select="@Type" /></DeviceType>
        </DeviceDTO>
      </xsl:for-each>
    </ArrayOfDeviceDTO>
  </xsl:template>
</xsl:stylesheet>
