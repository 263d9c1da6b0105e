<?xml version="1.0" encoding="utf-8"?>
<!-- Quarantine digest for administrators (JobMonitor, administrator report): new items per folder
     with the admin pages' links and the recipients; which actions show follows the report's options. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8"/>
  <xsl:template match="/FOLDERS">
    <html>
      <head><title><xsl:value-of select="@reportName"/></title></head>
      <body style="font-family:Arial,sans-serif;font-size:10pt">
        <h3><xsl:value-of select="@reportName"/></h3>
        <p><xsl:value-of select="REPORTBODY"/></p>
        <p><xsl:value-of select="@recipientName"/> (<xsl:value-of select="@recipientEmail"/>), <xsl:value-of select="@genDateStr"/></p>
        <xsl:for-each select="FOLDER">
          <h4><a href="{@adminFolderLink}"><xsl:value-of select="@name"/></a> <xsl:text> </xsl:text><xsl:value-of select="@desc"/></h4>
          <table border="1" cellpadding="3" cellspacing="0">
            <tr><th>Date</th><th>From</th><th>To</th><th>Subject</th><th>Size (KB)</th><th>Actions</th></tr>
            <xsl:for-each select="GROUP/MESSAGE">
              <tr>
                <td><xsl:value-of select="@dateProcessedStr"/></td>
                <td><xsl:value-of select="SENDER/@email"/></td>
                <td><xsl:for-each select="RECIPIENTS/RECIPIENT"><xsl:value-of select="@email"/><xsl:text> </xsl:text></xsl:for-each></td>
                <td><a href="{@viewLink}"><xsl:value-of select="SUBJECT"/></a></td>
                <td><xsl:value-of select="@sizeKb"/></td>
                <td>
                  <xsl:if test="/FOLDERS/@showDeliver='true'"><a href="{@adminDeliverLink}">Deliver</a><xsl:text> </xsl:text></xsl:if>
                  <xsl:if test="/FOLDERS/@showDeliverWhitelist='true'"><a href="{@adminDeliverAndWhileListEmalLink}">Deliver and whitelist</a><xsl:text> </xsl:text></xsl:if>
                  <xsl:if test="/FOLDERS/@showDelete='true'"><a href="{@adminDeleteLink}">Delete</a><xsl:text> </xsl:text></xsl:if>
                  <xsl:if test="/FOLDERS/@showDeleteBlacklist='true'"><a href="{@adminDeleteAndBlacklistEmailLink}">Delete and blacklist</a></xsl:if>
                </td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
