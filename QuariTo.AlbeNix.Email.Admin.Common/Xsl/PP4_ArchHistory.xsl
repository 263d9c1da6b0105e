<?xml version="1.0" encoding="utf-8"?>
<!-- The archiving part of a message's processing report, as the history and monitoring folder details show it: its values as nested lists. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html"/>
  <xsl:template match="/">
    <html><body style="font-family:Tahoma;font-size:8pt"><xsl:apply-templates select="ROOT/AGENT/MESSAGE/ARCHIVING"/></body></html>
  </xsl:template>
  <xsl:template match="*">
    <b><xsl:value-of select="name()"/></b>
    <ul>
      <xsl:for-each select="@*"><li><xsl:value-of select="name()"/>: <xsl:value-of select="."/></li></xsl:for-each>
      <xsl:for-each select="*"><li><xsl:apply-templates select="."/></li></xsl:for-each>
      <xsl:if test="normalize-space(text())"><li><xsl:value-of select="text()"/></li></xsl:if>
    </ul>
  </xsl:template>
</xsl:stylesheet>
