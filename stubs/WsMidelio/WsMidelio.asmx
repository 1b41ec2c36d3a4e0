<%-- Stand-in for the maker's web service WsMidelio.asmx; the work is in WsMidelio.cs (bin/NorteNix.WsMidelio.dll). --%>
<%@ WebService Language="C#" Class="NorteNix.Stubs.WsMidelio, NorteNix.WsMidelio" %>
