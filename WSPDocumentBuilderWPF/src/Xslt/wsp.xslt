<?xml version="1.0" encoding="utf-8"?>
<!-- A package XML, or the merged one whose package roots carry SolutionName, to an Excel XML
     (SpreadsheetML 2003) workbook: a header row, then one row per feature. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns="urn:schemas-microsoft-com:office:spreadsheet"
                xmlns:ss="urn:schemas-microsoft-com:office:spreadsheet">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="/">
    <xsl:processing-instruction name="mso-application">progid="Excel.Sheet"</xsl:processing-instruction>
    <Workbook>
      <Worksheet ss:Name="Features">
        <Table>
          <Row>
            <Cell><Data ss:Type="String">SolutionName</Data></Cell>
            <Cell><Data ss:Type="String">SolutionId</Data></Cell>
            <Cell><Data ss:Type="String">Id</Data></Cell>
            <Cell><Data ss:Type="String">Title</Data></Cell>
            <Cell><Data ss:Type="String">Description</Data></Cell>
            <Cell><Data ss:Type="String">Scope</Data></Cell>
          </Row>
          <xsl:for-each select="//Feature">
            <Row>
              <Cell><Data ss:Type="String"><xsl:value-of select="../../@SolutionName"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="../../@SolutionId"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@Id"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@Title"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@Description"/></Data></Cell>
              <Cell><Data ss:Type="String"><xsl:value-of select="@Scope"/></Data></Cell>
            </Row>
          </xsl:for-each>
        </Table>
      </Worksheet>
    </Workbook>
  </xsl:template>
</xsl:stylesheet>
