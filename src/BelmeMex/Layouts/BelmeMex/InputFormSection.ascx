<%@ Control Language="C#" %>
<h2>DocuSign for this library</h2>
<p>Adds the DocuSign ribbon and the item actions "Go to DocuSign", "Get signatures with DocuSign" and "Sign with DocuSign".</p>
