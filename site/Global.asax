<%@ Application Language="C#" %>
<script runat="server">
    // Every session starts with the default (Orange) theme until the user picks one at sign-in.
    void Session_Start(object sender, EventArgs e)
    {
        Session["SelectTheme"] = "OrangeTheme.css";
    }
</script>
