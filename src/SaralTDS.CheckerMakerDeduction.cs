/*
 * Builds links to the deduction page for each form and quarter in a master page's TDS menu, and
 * makes the matching menu items selectable. It does this only when the license grants
 * NormalDeduction for the session's financial year and that year is later than 2019. Given a
 * non-empty key, it walks four form branches of mnuTDS (24Q, 26Q, 27Q and 27EQ), each with four
 * quarter items, using value paths passed to FindItem. For each quarter it reaches, it stores a
 * URL in one of sixteen string fields. The URL's query values come from
 * Encrypt_Query_String_Master called with the form name, the quarter name and the same key.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;


using Jalsano;
using Jalsano.TDS.BusinessObjects;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    /// <summary>
    /// Menu whose items the method looks up by value path; it only changes items already present
    /// and never adds any, so the menu must be filled before the method runs.
    /// </summary>
    protected Menu mnuTDS;

    #region === Members ===

    /// <summary>
    /// Deduction page URLs for Form24 quarters 1 to 4; each stays null until the method reaches its
    /// quarter, and the method never clears a value set on an earlier call.
    /// </summary>
    private string S_mnuDedDetailsF24Q1;
    private string S_mnuDedDetailsF24Q2;
    private string S_mnuDedDetailsF24Q3;
    private string S_mnuDedDetailsF24Q4;

    /// <summary>
    /// Deduction page URLs for Form26 quarters 1 to 4, set under the same rules as the Form24
    /// fields.
    /// </summary>
    private string S_mnuDedDetailsF26Q1;
    private string S_mnuDedDetailsF26Q2;
    private string S_mnuDedDetailsF26Q3;
    private string S_mnuDedDetailsF26Q4;

    /// <summary>
    /// Deduction page URLs for Form27 quarters 1 to 4, set under the same rules as the Form24
    /// fields.
    /// </summary>
    private string S_mnuDedDetailsF27Q1;
    private string S_mnuDedDetailsF27Q2;
    private string S_mnuDedDetailsF27Q3;
    private string S_mnuDedDetailsF27Q4;

    /// <summary>
    /// Deduction page URLs for Form27E quarters 1 to 4; the menu branch is mnuForm27EQ, but the
    /// form value encoded into these URLs is "Form27E".
    /// </summary>
    private string S_mnuDedDetailsF27EQ1;
    private string S_mnuDedDetailsF27EQ2;
    private string S_mnuDedDetailsF27EQ3;
    private string S_mnuDedDetailsF27EQ4;
    #endregion === Members ===

    #region === Methods ===

    /// <param name="Random_Key">Random Key</param>
    private void CheckLicenseForCheckerMakerNormalDeduction(string Random_Key)
    {
        // Three nested gates must all pass before anything changes: the license feature for
        // FinancialYear must grant NormalDeduction, FinYear must convert to an integer above 2019,
        // and Random_Key must not be empty. If any gate fails, the method returns without touching
        // the menu or the fields.
        if (ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.NormalDeduction])
        {
            // The comparison is strictly greater: a FinYear of "2020" passes, while "2019" skips
            // all menu work.
            if (Jalsano.Framework.Common.ConvertToInt(SessionHelper.Current.FinYear) > 2019)
            {
                // Scratch references reused by every quarter block; each FindItem result
                // overwrites them, so nothing carries over from one block to the next.
                MenuItem _DeductionMenuItem = null;
                MenuItem _QuarterMenuItem = null;

                // Only the empty string is excluded; a null Random_Key is not equal to "" and so
                // goes on into the menu work.
                if (Random_Key != "")
                {
                    #region "Adding Normal Deduction details in Menu"

                    // Each form block runs only when its top-level item exists; a menu without
                    // mnuForm24Q leaves the Form24 fields unchanged and moves on to Form 26Q.
                    if (mnuTDS.FindItem("mnuForm24Q") != null)
                    {
                        // FindItem takes item Values joined by the menu's path separator, here
                        // "/", and returns null when no item matches.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter1");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {

                            // The deduction child is made selectable only if it is found, but the
                            // URL below is assigned whenever the quarter item exists.
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            // Trace for quarter 1: "Form24" and "Quarter1" each go through
                            // Encrypt_Query_String_Master with Random_Key. The two results become
                            // the Form and Quarter values after the app-relative path
                            // "~/Deduction/DeductionJK.aspx?".
                            S_mnuDedDetailsF24Q1 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) +
                        "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        // Quarters 2 and 3 repeat the quarter 1 steps with only the path and the
                        // quarter name changed.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter2");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {

                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            S_mnuDedDetailsF24Q2 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) +
                            "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                        }

                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter3");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {

                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            S_mnuDedDetailsF24Q3 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) +
                            "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                        }

                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter4");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {
                            // Unlike quarters 1 to 3 of this form, the quarter 4 URL is assigned
                            // inside the deduction-child check, so it stays unset when
                            // mnuDedDetailsF24Q4 is missing.
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;


                                S_mnuDedDetailsF24Q4 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }

                    }

                    // ------------------------------------------------------

                    if (mnuTDS.FindItem("mnuForm26Q") != null)
                    {
                        // In the Form 26Q block, each quarter item is null-checked before it is
                        // made selectable.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;

                            // Only quarter 1 of Form 26Q makes its deduction child selectable and
                            // sets its URL regardless of whether that child exists.
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            S_mnuDedDetailsF26Q1 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) +
                        "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            // For quarters 2 to 4, the deduction child serves only as a presence
                            // check: its Selectable flag is left unchanged, and the URL is stored
                            // only if the child exists.
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDedDetailsF26Q2");
                            if (_DeductionMenuItem != null)
                            {
                                // Same shape as the quarter 1 URL, with "Quarter2" as the quarter
                                // name and "Form26" still as the form name.
                                S_mnuDedDetailsF26Q2 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDedDetailsF26Q3");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF26Q3 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }
                        // Quarter 4 follows quarters 2 and 3, so S_mnuDedDetailsF26Q4 stays as it
                        // was when mnuDedDetailsF26Q4 is absent.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDedDetailsF26Q4");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF26Q4 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }

                    }

                    //------------------------------------

                    if (mnuTDS.FindItem("mnuForm27Q") != null)
                    {
                        // Form 27Q mirrors the Form 26Q layout: quarter 1 sets its URL whenever
                        // the quarter item exists, while quarters 2 to 4 also need the deduction
                        // child.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;

                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDedDetailsF27Q1");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            // The form value here is "Form27", which matches the menu branch name
                            // without its trailing Q.
                            S_mnuDedDetailsF27Q1 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) +
                         "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDedDetailsF27Q2");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF27Q2 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDedDetailsF27Q3");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF27Q3 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4");
                        if (_QuarterMenuItem != null)
                        {
                            _QuarterMenuItem.Selectable = true;
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDedDetailsF27Q4");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF27Q4 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }

                    }

                    // ------------------------------------------------------

                    if (mnuTDS.FindItem("mnuForm27EQ") != null)
                    {
                        // The menu value is mnuForm27EQ, but the form name passed to
                        // Encrypt_Query_String_Master is "Form27E", so the path and the query
                        // value differ.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {

                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuDedDetailsF27EQ1");
                            if (_DeductionMenuItem != null)
                            {
                                _DeductionMenuItem.Selectable = true;
                            }

                            // Quarter 1 of Form 27EQ stores its URL whenever the quarter item is
                            // found, as the first quarter of every form in this method does.
                            S_mnuDedDetailsF27EQ1 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) +
                        "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        // Quarters 2 to 4 of Form 27EQ store their URL only when the deduction
                        // child exists and leave that child's Selectable flag unchanged.
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuDedDetailsF27EQ2");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF27EQ2 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuDedDetailsF27EQ3");
                            if (_DeductionMenuItem != null)
                            {
                                S_mnuDedDetailsF27EQ3 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }
                        _QuarterMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4");
                        _QuarterMenuItem.Selectable = true;
                        if (_QuarterMenuItem != null)
                        {
                            _DeductionMenuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuDedDetailsF27EQ4");
                            if (_DeductionMenuItem != null)
                            {
                                // Last assignment in the method, which returns nothing; callers
                                // see its effects only through these sixteen fields and the
                                // changed Selectable flags.
                                S_mnuDedDetailsF27EQ4 = "~/Deduction/DeductionJK.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) +
                                "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }

                    }

                    //------------------------------------


                    #endregion "Adding Normal Deduction details in Menu"

                }
            }
        }
    }
    #endregion === Methods ===
}
