<?xml version="1.0" encoding="utf-8"?>
<!--
  Body of the e-mail sent after a Code Auditor run. Input: <Report><Summary .../></Report>. The
  $Name$ tokens are replaced by the sender with the run's figures and links. MakeHtmlHeader 'True'
  puts the product heading above the figures.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" omit-xml-declaration="yes" />

  <xsl:param name="MakeHtmlHeader" select="'False'" />

  <xsl:template match="/Report">
    <div style="font-family: Verdana, Arial, sans-serif; font-size: 10pt;">
      <xsl:if test="$MakeHtmlHeader = 'True'">
        <h2>
          <img src="reportCyvetoLogo.gif" alt="" />
          <xsl:text> CYVETO Code Auditor $ProductVersion$</xsl:text>
        </h2>
        <p>$Comment$</p>
      </xsl:if>
      <p>
        <xsl:text>Code Auditor finished a run at </xsl:text>
        <xsl:value-of select="Summary/@EndTime" />
        <xsl:text> (time taken </xsl:text>
        <xsl:value-of select="Summary/@TimeTaken" />
        <xsl:text>).</xsl:text>
      </p>
      <table style="border-collapse: collapse;" border="1" cellpadding="3">
        <tr><th align="left">Total rules</th><td>$TotalRuleCount$</td></tr>
        <tr><th align="left">Enabled rules</th><td>$EnabledRuleCount$</td></tr>
        <tr><th align="left">Disabled rules</th><td>$DisabledRuleCount$</td></tr>
        <tr><th align="left">Passed rules</th><td>$PassedRuleCount$</td></tr>
        <tr><th align="left">Failed rules</th><td>$FailedRuleCount$</td></tr>
        <tr><th align="left">Errors</th><td>$ErrorCount$</td></tr>
        <tr><th align="left">Errors replaced</th><td>$ReplacedErrorCount$</td></tr>
        <tr><th align="left">Files scanned</th><td><xsl:value-of select="Summary/@FilesProcessed" /> of <xsl:value-of select="Summary/@FileCount" /></td></tr>
      </table>
      <p>
        <xsl:text>Full report: </xsl:text>
        <a href="$ReportPathAbs$">$ReportPath$</a>
      </p>
      <p>
        <img src="ft_cyveto.gif" alt="" />
        <xsl:text> </xsl:text>
        <a href="$CodeAuditorWebsite$">$CodeAuditorWebsite$</a>
      </p>
    </div>
  </xsl:template>
</xsl:stylesheet>
