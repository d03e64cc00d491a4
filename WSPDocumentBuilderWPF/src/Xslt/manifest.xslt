<?xml version="1.0" encoding="utf-8"?>
<!-- Solution manifest (manifest.xml of a .wsp) to the package XML: its assemblies and its features,
     each read through document() of its FeatureManifest Location in the extraction folder. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
                xmlns:sp="http://schemas.microsoft.com/sharepoint/" exclude-result-prefixes="sp">
  <xsl:output method="xml" indent="yes"/>

  <xsl:template match="/sp:Solution">
    <Package SolutionId="{@SolutionId}">
      <Assemblies>
        <xsl:for-each select="sp:Assemblies/sp:Assembly">
          <Assembly Location="{@Location}" DeploymentTarget="{@DeploymentTarget}"/>
        </xsl:for-each>
      </Assemblies>
      <Features>
        <xsl:for-each select="sp:FeatureManifests/sp:FeatureManifest">
          <xsl:variable name="feature" select="document(@Location)/sp:Feature"/>
          <Feature Location="{@Location}" Id="{$feature/@Id}" Title="{$feature/@Title}"
                   Description="{$feature/@Description}" Scope="{$feature/@Scope}"/>
        </xsl:for-each>
      </Features>
    </Package>
  </xsl:template>
</xsl:stylesheet>
