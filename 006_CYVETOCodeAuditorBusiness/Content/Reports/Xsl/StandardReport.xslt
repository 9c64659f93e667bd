<?xml version="1.0" encoding="utf-8"?>
<!--
  Standard report of a Code Auditor run. Input: the report XML (CodeAuditorDataSet with its Job,
  Path, Rule, JobRule and Report rows and the Summary element). Output: one HTML page with the run's
  figures, the scanned paths and, per rule, the files that failed it with their line numbers.
  RootPath is put before the Images folder in image addresses.
-->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes" />

  <xsl:param name="RootPath" select="''" />

  <xsl:key name="ReportByRule" match="/CodeAuditorDataSet/Report" use="RuleID" />

  <xsl:variable name="Summary" select="/CodeAuditorDataSet/Summary" />

  <xsl:template match="/">
    <html>
      <head>
        <title>
          <xsl:text>Code Auditor Report - </xsl:text>
          <xsl:value-of select="/CodeAuditorDataSet/Job/JobName" />
        </title>
        <style type="text/css">
          body { font-family: Verdana, Arial, sans-serif; font-size: 10pt; }
          h1 { font-size: 14pt; }
          h2 { font-size: 12pt; margin-top: 18px; }
          table { border-collapse: collapse; }
          th, td { border: 1px solid #c0c0c0; padding: 2px 6px; text-align: left; vertical-align: top; }
          th { background-color: #e8e8f0; }
          .ignored { color: #808080; }
        </style>
        <script type="text/javascript">
          function toggle(id, img) {
            var e = document.getElementById(id);
            var show = e.style.display == 'none';
            e.style.display = show ? '' : 'none';
            img.src = img.src.replace(show ? 'plus.gif' : 'minus.gif', show ? 'minus.gif' : 'plus.gif');
          }
        </script>
      </head>
      <body>
        <h1>
          <img src="{$RootPath}Images/reportCyvetoLogo.gif" alt="" />
          <xsl:text> Code Auditor Report: </xsl:text>
          <xsl:value-of select="/CodeAuditorDataSet/Job/JobName" />
        </h1>

        <h2>Summary</h2>
        <table>
          <tr><th>Started</th><td><xsl:value-of select="$Summary/@StartTime" /></td></tr>
          <tr><th>Finished</th><td><xsl:value-of select="$Summary/@EndTime" /></td></tr>
          <tr><th>Time taken</th><td><xsl:value-of select="$Summary/@TimeTaken" /></td></tr>
          <tr><th>Rules</th><td><xsl:value-of select="$Summary/@RuleCount" /></td></tr>
          <tr><th>Rules executed</th><td><xsl:value-of select="$Summary/@ExecutedRules" /></td></tr>
          <tr><th>Rules failed</th><td><xsl:value-of select="$Summary/@FailedRules" /></td></tr>
          <tr><th>Files</th><td><xsl:value-of select="$Summary/@FileCount" /></td></tr>
          <tr><th>Files processed</th><td><xsl:value-of select="$Summary/@FilesProcessed" /></td></tr>
          <tr><th>Files failed</th><td><xsl:value-of select="$Summary/@FailedFiles" /></td></tr>
          <tr><th>Errors</th><td><xsl:value-of select="$Summary/@ErrorsMatched" /></td></tr>
          <tr><th>Auditor</th><td><xsl:value-of select="$Summary/@AssemblyName" /><xsl:text> </xsl:text><xsl:value-of select="$Summary/@AssemblyVersion" /></td></tr>
        </table>

        <h2>Paths</h2>
        <table>
          <tr><th>Location</th><th>Enabled</th></tr>
          <xsl:for-each select="/CodeAuditorDataSet/Path">
            <tr>
              <td><xsl:value-of select="PathLoc" /></td>
              <td><xsl:value-of select="PathEnabled" /></td>
            </tr>
          </xsl:for-each>
        </table>

        <h2>Results</h2>
        <xsl:if test="not(/CodeAuditorDataSet/Report)">
          <p>No rule failed.</p>
        </xsl:if>
        <xsl:for-each select="/CodeAuditorDataSet/Rule[key('ReportByRule', RuleID)]">
          <xsl:sort select="RuleName" />
          <xsl:variable name="Id" select="concat('rule', position())" />
          <h3>
            <img src="{$RootPath}Images/minus.gif" alt="" onclick="toggle('{$Id}', this)" />
            <xsl:text> </xsl:text>
            <xsl:choose>
              <xsl:when test="string(RuleURL) != ''">
                <a href="{RuleURL}"><xsl:value-of select="RuleName" /></a>
              </xsl:when>
              <xsl:otherwise>
                <xsl:value-of select="RuleName" />
              </xsl:otherwise>
            </xsl:choose>
            <xsl:text> (</xsl:text>
            <xsl:value-of select="count(key('ReportByRule', RuleID))" />
            <xsl:text>)</xsl:text>
          </h3>
          <xsl:if test="string(RuleNote) != ''">
            <p><xsl:value-of select="RuleNote" /></p>
          </xsl:if>
          <table id="{$Id}">
            <tr><th>File</th><th>Lines</th><th>Replaced lines</th><th>Notes</th></tr>
            <xsl:for-each select="key('ReportByRule', RuleID)">
              <tr>
                <xsl:if test="IsIgnored = 'true'">
                  <xsl:attribute name="class">ignored</xsl:attribute>
                </xsl:if>
                <td><a href="{FileName}"><xsl:value-of select="FileName" /></a></td>
                <td><xsl:value-of select="LineNumber" /></td>
                <td><xsl:value-of select="ReplacedLines" /></td>
                <td><xsl:value-of select="Notes" /></td>
              </tr>
            </xsl:for-each>
          </table>
        </xsl:for-each>
        <p>
          <img src="{$RootPath}Images/ft_cyveto.gif" alt="" />
          <xsl:text> Report path: </xsl:text>
          <xsl:value-of select="$Summary/@ReportPath" />
        </p>
      </body>
    </html>
  </xsl:template>
</xsl:stylesheet>
