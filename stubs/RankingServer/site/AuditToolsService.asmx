<%@ WebService Language="C#" Class="RankingServer.AuditToolsService, RankingServer" %>
