<%@ WebService Language="C#" Class="RankingServer.ScansService, RankingServer" %>
