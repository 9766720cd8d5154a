using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// The controls that SaralTDS.master declares (mnuTDS is declared in SaralTDS.CheckerMakerDeduction.cs).
/// </summary>
public partial class SaralTDS
{
    protected Label lblVersion;
    protected Label expirydays;
    protected Label lblTAN;
    protected Label lblFinYear;
    protected Label lbleTDSCellofROs;
    protected HyperLink lblUserName;
    protected HyperLink hlnkChangePwd;
    protected HtmlGenericControl versiondiv;
    protected HtmlGenericControl menutable;
    protected HtmlGenericControl divTrial;
    protected HiddenField hdnIsCBI;
    protected HiddenField hdnDefaultPwdSet;
    protected HiddenField hdnTimeout;
    protected HiddenField hdnCtrlKeyBlock;
    protected HiddenField hdnCloseBrowser;
    protected HiddenField hdnIsCustTaxs;
    protected Literal Littrial;
    protected Image Image1;
}
