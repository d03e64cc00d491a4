<?xml version="1.0" encoding="utf-8"?>
<!-- Copy of the merged XML in which each resource token of an attribute value is replaced by its
     value from the package's own .resx files, read in its extraction folder (named by SolutionName):
     $Resources:key; from the feature folder's Resources\Resources.resx, $Resources:file,key; from
     Resources\file.resx. Only the files that the package declares are read (an ElementFile of the
     feature, a RootFile of the manifest); a token whose value is not found stays as it is. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:sp="http://schemas.microsoft.com/sharepoint/" exclude-result-prefixes="sp">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="@*|node()">
    <xsl:copy>
      <xsl:apply-templates select="@*|node()"/>
    </xsl:copy>
  </xsl:template>

  <xsl:template match="@*[contains(., '$Resources:')]">
    <xsl:attribute name="{name()}">
      <xsl:call-template name="resolve">
        <xsl:with-param name="text" select="."/>
      </xsl:call-template>
    </xsl:attribute>
  </xsl:template>

  <xsl:template name="resolve">
    <xsl:param name="text"/>
    <xsl:variable name="rest" select="substring-after($text, '$Resources:')"/>
    <xsl:choose>
      <xsl:when test="contains($rest, ';')">
        <xsl:variable name="token" select="substring-before($rest, ';')"/>
        <xsl:variable name="solution" select="ancestor::*[@SolutionName]/@SolutionName"/>
        <xsl:variable name="feature" select="ancestor::Feature/@Location"/>
        <xsl:variable name="value">
          <xsl:choose>
            <xsl:when test="contains($token, ',')">
              <xsl:variable name="file" select="concat('Resources\', substring-before($token, ','), '.resx')"/>
              <xsl:if test="document(concat($solution, '\manifest.xml'))/sp:Solution/sp:RootFiles/sp:RootFile[@Location = $file]">
                <xsl:value-of select="document(concat($solution, '\', $file))/root/data[@name = substring-after($token, ',')]/value"/>
              </xsl:if>
            </xsl:when>
            <xsl:when test="$feature and document(concat($solution, '\', $feature))/sp:Feature/sp:ElementManifests/sp:ElementFile[@Location = 'Resources\Resources.resx']">
              <xsl:value-of select="document(concat($solution, '\', substring-before($feature, '\'), '\Resources\Resources.resx'))/root/data[@name = $token]/value"/>
            </xsl:when>
          </xsl:choose>
        </xsl:variable>
        <xsl:value-of select="substring-before($text, '$Resources:')"/>
        <xsl:choose>
          <xsl:when test="string($value)">
            <xsl:value-of select="$value"/>
          </xsl:when>
          <xsl:otherwise>
            <xsl:value-of select="concat('$Resources:', $token, ';')"/>
          </xsl:otherwise>
        </xsl:choose>
        <xsl:call-template name="resolve">
          <xsl:with-param name="text" select="substring-after($rest, ';')"/>
        </xsl:call-template>
      </xsl:when>
      <xsl:otherwise>
        <xsl:value-of select="$text"/>
      </xsl:otherwise>
    </xsl:choose>
  </xsl:template>
</xsl:stylesheet>
