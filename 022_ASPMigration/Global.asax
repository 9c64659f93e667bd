<%@ Application Codebehind="Global.asax.cs" Inherits="ASPMigration.Global" %>
