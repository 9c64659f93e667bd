<%@ WebService Language="C#" Class="RankingServer.AuditScanService, RankingServer" %>
