/*
 * Tailors the master page's mnuTDS menu to the license features enabled for the session's
 * financial year and to the signed-in user's role, removing items the user may not reach,
 * relabelling some and making quarter nodes selectable. Each method reads flags through
 * License.Features[SessionHelper.Current.FinancialYear].AccessControls[...], so the same user can
 * see a different menu in a different financial year. Every change edits the menu in place, so an
 * item removed by one step is simply not found by later FindItem calls. CheckLicenseForAuditTrial
 * works in two modes chosen by its key: with an empty string it prunes and relabels, and with any
 * other value it builds deduction-detail URLs whose Form and Quarter values pass through
 * Encrypt_Query_String_Master with that key and are stored in the S_mnu fields. The other three
 * methods take no key and only prune or relabel items for their own license flags.
 */
using System.Security.Cryptography;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

/// <summary>
/// Saral TDS master page.
/// </summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{

    #region Private methods



    /// <summary>
    /// Applies the audit-related license rules to mnuTDS. The top branch runs when AuditLogReport
    /// or AuditView is licensed, and the else branch runs when neither is and handles the
    /// IncomeBreakup case. Throughout, Random_Key == "" selects the prune pass and any other value
    /// selects the URL pass. A null key compares unequal to "" and so takes the URL pass.
    /// </summary>
    private void CheckLicenseForAuditTrial(string Random_Key)
    {
        // This outer test ORs two flags, so the inner AuditLogReport test below separates full
        // audit-log licensing from AuditView alone. For example, AuditView true and AuditLogReport
        // false skips the Form 24Q work and lands in the else branch that drops mnuAudit.
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AuditLogReport] || Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AuditView])
        {
            // mnuItem and mnuParent are shared by every quarter block in this branch, and each
            // block reassigns them before use.
            MenuItem mnuItem = null;
            MenuItem mnuParent = null;

            // Only the AuditLogReport flag reaches the Form 24Q handling here. The Form 26Q block
            // after this if/else runs for either audit flag.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AuditLogReport])
            {
                if (Random_Key == "")
                {
                    // Outside super admins, mnuCustomExport008 is taken out of Administration.
                    // Super admins keep it.
                    if (!(SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin))
                    {
                        mnuParent = mnuTDS.FindItem("mnuAdministration");
                        if (mnuParent != null)
                        {
                            // FindItem returns null for a path that is not in the menu, so each
                            // removal is guarded by a lookup. Paths are value paths joined with
                            // '/' from the top-level item down.
                            if (mnuTDS.FindItem("mnuAdministration/" + "mnuCustomExport008") != null)
                            {
                                mnuParent.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/" + "mnuCustomExport008"));
                            }
                        }
                    } 

                    MenuItem auditLog = null;
                    // The Form 16 parent under Form 24Q is made clickable in the prune pass, not
                    // in the URL pass.
                    auditLog = mnuTDS.FindItem("mnuForm24Q/" + "mnuForm16F24");
                    if (auditLog != null)
                    {
                       auditLog.Selectable = true;
                      
                        // Whether mnuRevisedF24Form16 exists decides both the link target below
                        // and whether the two Form 16 report labels are rewritten.
                        MenuItem RevisedF24Form16 = mnuTDS.FindItem("mnuForm24Q/" + "mnuForm16F24/mnuRevisedF24Form16");
                        if (RevisedF24Form16 != null)
                        {
                            // This value is provisional, because the block below tests the same
                            // item and overwrites S_mnuRevisedF24Form16 with a page chosen by
                            // financial year.
                            S_mnuRevisedF24Form16 = "~/Form16/RevisedForm16R.aspx";
                        }

                        MenuItem RevisedF24Form16Reports = mnuTDS.FindItem("mnuForm24Q/" + "mnuForm16F24/mnuRevisedF24Form16Reports");
                        // Both report items are fetched before the existence test, which checks
                        // only the revised item.
                        MenuItem forme16 = mnuTDS.FindItem("mnuForm24Q/" + "mnuForm16F24/mnuForm16Reports");

                        if (RevisedF24Form16 != null)
                        {
                            // Relabels the two Form 16 report items. The labels carry literal
                            // &nbsp; entities for spacing.
                            forme16.Text = "Form 16 reports for &nbsp;Transferred Employee / &nbsp;Pensioner&nbsp;";
                            RevisedF24Form16Reports.Text = "Form 16 Reports for Staff&nbsp;";

                            // Financial years before 2016 point to Form16R.aspx and later ones to
                            // Form16.aspx. For example, FinYear "2015" gives 2015 < 2016 and so
                            // Form16R.aspx, while "2016" gives Form16.aspx.
                            S_mnuRevisedF24Form16 = Convert.ToInt32(SessionHelper.Current.FinYear) < 2016 ? "~/Form16/Form16R.aspx" : "~/Form16/Form16.aspx";

                        }
 
                    }
                }

                // URL pass for Form 24Q: each quarter node and its deduction-details child become
                // selectable, and S_mnuDedDetailsF24Q1 to Q4 receive DeductionDetails.aspx links.
                if (mnuTDS.FindItem("mnuForm24Q") != null && Random_Key != "")
                {
                    mnuParent = mnuTDS.FindItem("mnuForm24Q/mnuQuarter1");
                    mnuParent.Selectable = true;
                    if (mnuParent != null)
                    {
                        mnuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1");
                        if (mnuItem != null)
                        {
                            mnuItem.Selectable = true;
                        }

                        // The query carries two separately encrypted values, the form ("Form24")
                        // and the quarter ("Quarter1"), both encrypted with the same Random_Key.
                        // Only these literal inputs change from block to block.
                        S_mnuDedDetailsF24Q1 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                    }

                    mnuParent = mnuTDS.FindItem("mnuForm24Q/mnuQuarter2");
                    mnuParent.Selectable = true;
                    if (mnuParent != null)
                    {
                        mnuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2");
                        if (mnuItem != null)
                        {
                            mnuItem.Selectable = true;
                        }

                        S_mnuDedDetailsF24Q2 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                    }


                    mnuParent = mnuTDS.FindItem("mnuForm24Q/mnuQuarter3");
                    mnuParent.Selectable = true;
                    if (mnuParent != null)
                    {
                        mnuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3");
                        if (mnuItem != null)
                        {
                            mnuItem.Selectable = true;
                        }

                        S_mnuDedDetailsF24Q3 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                    }


                    mnuParent = mnuTDS.FindItem("mnuForm24Q/mnuQuarter4");
                    mnuParent.Selectable = true;
                    if (mnuParent != null)
                    {
                        mnuItem = mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4");
                        if (mnuItem != null)
                        {
                            mnuItem.Selectable = true;

                            // For quarter 4 the URL sits inside the child check, so it is assigned
                            // only when mnuDedDetailsF24Q4 is found. For quarters 1 to 3 it is set
                            // whenever the quarter node exists.
                            S_mnuDedDetailsF24Q4 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                        }
                    }
                }

            }
            else
            {
                // AuditView without AuditLogReport: in the prune pass the audit entry under
                // Administration is removed.
                if (Random_Key == "")
                {
                    MenuItem mnuAdmin = mnuTDS.FindItem("mnuAdministration");
                    if (mnuAdmin != null)
                    {
                        if (mnuTDS.FindItem("mnuAdministration/" + "mnuAudit") != null)
                        {
                            mnuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/" + "mnuAudit"));
                        }
                    }
                }
            }

            // URL pass for Form 26Q, reached under either audit flag. Quarter 1 makes both its
            // node and its deduction-details child selectable. Quarters 2 to 4 make only the
            // quarter node selectable and leave the child's Selectable as it was.
            if (mnuTDS.FindItem("mnuForm26Q") != null && Random_Key != "")
            {
                mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1");
                if (mnuParent != null)
                {
                    mnuParent.Selectable = true;
                    mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1");
                    if (mnuItem != null)
                    {
                        mnuItem.Selectable = true;
                    }

                    // The Form 26Q quarter-1 URL is assigned whenever the quarter node exists,
                    // even if its child is missing. Quarters 2 to 4 assign only when the child is
                    // found.
                    S_mnuDedDetailsF26Q1 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                }

                mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2");
                if (mnuParent != null)
                {
                    mnuParent.Selectable = true;
                    mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDedDetailsF26Q2");
                    if (mnuItem != null)
                    {
                        S_mnuDedDetailsF26Q2 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                    }
                }

                mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3");
                if (mnuParent != null)
                {
                    mnuParent.Selectable = true;
                    mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDedDetailsF26Q3");
                    if (mnuItem != null)
                    {
                        S_mnuDedDetailsF26Q3 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                    }
                }

                mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4");
                if (mnuParent != null)
                {
                    mnuParent.Selectable = true;
                    mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDedDetailsF26Q4");
                    if (mnuItem != null)
                    {
                        S_mnuDedDetailsF26Q4 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                    }
                }
            }

            #region F27
            // The F27 region repeats the AuditLogReport test, so Form 27Q and 27EQ URLs are built
            // only under that flag, like Form 24Q.
            if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.AuditLogReport])
            {
                if (Random_Key != "")
                {
                    // Form 27Q follows the Form 26Q pattern: the quarter-1 child is made
                    // selectable and its URL is set unconditionally, while quarters 2 to 4 set
                    // URLs only when the child exists.
                    if (mnuTDS.FindItem("mnuForm27Q") != null)
                    {
                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1");

                        if (mnuParent != null)
                        {
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDedDetailsF27Q1");
                            if (mnuItem != null)
                            {
                                mnuItem.Selectable = true;
                            }

                            S_mnuDedDetailsF27Q1 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2");
                        if (mnuParent != null)
                        {
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDedDetailsF27Q2");
                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27Q2 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3");
                        if (mnuParent != null)
                        {
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDedDetailsF27Q3");

                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27Q3 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }


                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4");
                        if (mnuParent != null)
                        {
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDedDetailsF27Q4");
                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27Q4 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }
                    }

                    // Form 27EQ uses the form value "Form27E". Only the quarter-1 child is made
                    // selectable. The quarter-1 URL is set whenever the node exists, and the
                    // quarter 2 to 4 URLs only when their child does.
                    if (mnuTDS.FindItem("mnuForm27EQ") != null)
                    {
                        mnuParent = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1");
                        mnuParent.Selectable = true;
                        if (mnuParent != null)
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuDedDetailsF27EQ1");
                            if (mnuItem != null)
                            {
                                mnuItem.Selectable = true;
                            }

                            S_mnuDedDetailsF27EQ1 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2");
                        mnuParent.Selectable = true;
                        if (mnuParent != null)
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuDedDetailsF27EQ2");
                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27EQ2 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3");
                        mnuParent.Selectable = true;
                        if (mnuParent != null)
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuDedDetailsF27EQ3");

                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27EQ3 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4");
                        mnuParent.Selectable = true;
                        if (mnuParent != null)
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuDedDetailsF27EQ4");
                            if (mnuItem != null)
                            {
                                S_mnuDedDetailsF27EQ4 = "~/Deduction/DeductionDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }
                    }
                }
            }
            else
            {
                // This is the same removal as in the AuditView-only branch above. Both else
                // branches run when AuditLogReport is off, so by this point the first has already
                // removed mnuAudit, and this lookup returns null and the guard skips the repeat.
                if (Random_Key == "")
                {
                    MenuItem mnuAdmin = mnuTDS.FindItem("mnuAdministration");
                    if (mnuAdmin != null)
                    {
                        if (mnuTDS.FindItem("mnuAdministration/" + "mnuAudit") != null)
                        {
                            mnuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/" + "mnuAudit"));
                        }
                    }
                }
            }
            #endregion

            // In the prune pass, auditors lose these top-level items: settings, masters, the Form
            // 24Q, 26Q and 27Q trees, import/export, tax-related and tools. They also lose a set
            // of Administration children. This applies only inside this branch, where an audit
            // flag is licensed.
            if (Random_Key == "" && SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsAuditor)
            {
                if (mnuTDS.FindItem("mnuSettings") != null)
                {
                    // Top-level items are removed from mnuTDS.Items, while nested ones below go
                    // through their parent's ChildItems, because each collection holds only its
                    // direct children.
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
                }

                if (mnuTDS.FindItem("mnuMasters") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuMasters"));
                }

                if (mnuTDS.FindItem("mnuForm24Q") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
                }

                if (mnuTDS.FindItem("mnuForm26Q") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm26Q"));
                }

                if (mnuTDS.FindItem("mnuForm27Q") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm27Q"));
                }

                if (mnuTDS.FindItem("mnuImportExport") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuImportExport"));
                }

                if (mnuTDS.FindItem("mnuTaxRelated") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTaxRelated"));
                }

                if (mnuTDS.FindItem("mnuTool") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
                }

                if (mnuTDS.FindItem("mnuTool") != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
                }

                // All Administration children are looked up before any is removed, and each
                // removal is skipped when its lookup returned null.
                MenuItem mnuAdministration = mnuTDS.FindItem("mnuAdministration");
                MenuItem mnuSummary = mnuTDS.FindItem("mnuAdministration/" + "mnuSummary");
                MenuItem mnuUserLog = mnuTDS.FindItem("mnuAdministration/" + "mnuUserLog");
                MenuItem mnuSettings = mnuTDS.FindItem("mnuAdministration/" + "mnuDefaultSettings");
                MenuItem mnuUsers = mnuTDS.FindItem("mnuAdministration/" + "mnuUsers");
                MenuItem mnuTextImport = mnuTDS.FindItem("mnuAdministration/" + "mnuTextImport");
                MenuItem mnuReports = mnuTDS.FindItem("mnuAdministration/" + "mnuReports");
                MenuItem mnuEmailDef = mnuTDS.FindItem("mnuAdministration/" + "mnuEmailDef");
                MenuItem mnubranch = mnuTDS.FindItem("mnuAdministration/" + "mnuBranch");
                MenuItem mnusalaryhead = mnuTDS.FindItem("mnuAdministration/" + "mnuSalaryHead");
                MenuItem mnupayfile = mnuTDS.FindItem("mnuAdministration/" + "mnupayfile");

                if (mnuSummary != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuSummary);
                }

                if (mnuUserLog != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuUserLog);
                }

                if (mnuSettings != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuSettings);
                }

                if (mnuUsers != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuUsers);
                }

                if (mnubranch != null)
                {
                    mnuAdministration.ChildItems.Remove(mnubranch);
                }
                if (mnuReports != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuReports);
                }
                if (mnusalaryhead != null)
                {
                    mnuAdministration.ChildItems.Remove(mnusalaryhead);
                }
                if (mnuEmailDef != null)
                {
                    mnuAdministration.ChildItems.Remove(mnuEmailDef);
                }
                if (mnupayfile != null)
                {
                    mnuAdministration.ChildItems.Remove(mnupayfile);
                }
            }
        }
        else
        {
            // Neither audit flag is licensed. With a key and the IncomeBreakup flag, Form 26Q
            // deduction links point at DeductionIB.aspx instead of DeductionDetails.aspx.
            if (Random_Key != "")//ForAuditorAccessForm26Q
            {
                if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                {
                    MenuItem mnuItem = null;
                    MenuItem mnuParent = null;

                    if ((mnuTDS.FindItem("mnuForm26Q") != null))
                    {
                        mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1");

                        if ((mnuParent != null))
                        {
                            // Only quarter 1 makes its node and child selectable. Quarters 2 to 4
                            // just receive a URL when both the node and the child are found.
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1");
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                mnuItem.Selectable = true;
                                // The IncomeBreakup links encrypt the Form and Quarter values
                                // exactly as in the audit branch; only the target page differs.
                                S_mnuDedDetailsF26Q1 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2");

                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDedDetailsF26Q2");
                           
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF26Q2 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3");

                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDedDetailsF26Q3");
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF26Q3 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }


                        mnuParent = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4");
                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDedDetailsF26Q4");
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF26Q4 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form26", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }


                    }
                }
            }

            #region F27
            if (Random_Key != "")//ForAuditorAccessForm27Q,F27EQ
            {
                // Form 27Q receives the same IncomeBreakup handling as Form 26Q, with the same
                // quarter-1-only selectability.
                if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                {
                    MenuItem mnuItem = null;
                    MenuItem mnuParent = null;

                    if ((mnuTDS.FindItem("mnuForm27Q") != null))
                    {
                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1");

                        if ((mnuParent != null))
                        {
                            mnuParent.Selectable = true;
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDedDetailsF27Q1");
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                mnuItem.Selectable = true;
                                S_mnuDedDetailsF27Q1 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2");

                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDedDetailsF27Q2");

                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF27Q2 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Random_Key);
                            }
                        }

                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3");

                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDedDetailsF27Q3");

                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF27Q3 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Random_Key);
                            }
                        }


                        mnuParent = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4");
                        if ((mnuParent != null))
                        {
                            mnuItem = mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDedDetailsF27Q4");
                            if ((mnuItem != null) && Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.IncomeBreakup])
                            {
                                S_mnuDedDetailsF27Q4 = "~/Deduction/DeductionIB.aspx?Form=" + Encrypt_Query_String_Master("Form27", Random_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Random_Key);
                            }
                        }

                    }
                }
            }
            #endregion

            if (Random_Key == "")
            {
                // When a Form 16 reports item exists directly under Form 24Q, the copy nested
                // under mnuForm16F24 is removed, so the nested item is not shown alongside it.
                MenuItem mnuForm16Reports = mnuTDS.FindItem("mnuForm24Q/mnuForm16Reports");
                if (mnuForm16Reports != null)
                {
                    MenuItem mnuForm16Report = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuForm16Reports");
                    MenuItem mnuForm16Parent = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
                    if (mnuForm16Parent != null)
                    {
                        // Removal goes through mnuForm16F24, the direct parent of the nested item.
                        mnuForm16Parent.ChildItems.Remove(mnuForm16Report);
                    }
                }
            }

            if (Random_Key == "")
            {
                // With no audit flag licensed, the prune pass removes mnuAudit from Administration
                // whenever it is present.
                MenuItem mnuAdmin = mnuTDS.FindItem("mnuAdministration");
                if (mnuAdmin != null)
                {
                    if (mnuTDS.FindItem("mnuAdministration/" + "mnuAudit") != null)
                    {
                        mnuAdmin.ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/" + "mnuAudit"));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Applies the MelriNix license flag. When the flag is on, salary items are relabelled and some
    /// Administration, Form 24Q and import/export entries are removed depending on financial year
    /// and role. When it is off, mnuHelp is removed and, when mnuMasters exists, a list of items
    /// across several trees.
    /// </summary>
    private void CheckLicenseForMelriNix()
    {
        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.MelriNix])
        {
            MenuItem mnuMasters = mnuTDS.FindItem("mnuMasters");

                if (mnuMasters != null)
                {
                    // The label is set only when mnuMasters exists, but the item changed is under
                    // Form 24Q. From 2016 the next step overwrites it. For example, FinYear 2017
                    // ends with "Salary Detail for Staff", and 2015 ends with "Annual View of
                    // Salary" if mnuMasters is present.
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuSalaryDetails").Text = "Annual View of Salary";
                }

                if(Convert.ToInt32(SessionHelper.Current.FinYear) >= 2016)
	               {
		              mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuSalaryDetails").Text = "Salary Detail for Staff";
	                }
                

                // This relabel and the lookups after it run whether or not mnuMasters exists.
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuPensionerSalaryDetails").Text = "Salary Details for Transferred Employee / Pensioner";

                MenuItem payfile = mnuTDS.FindItem("mnuAdministration");
                if (!(Convert.IsDBNull(payfile)))
                {
                    MenuItem payfile1 = mnuTDS.FindItem("mnuAdministration/mnupayfile");
                    // && binds tighter than ||, so this reads (payfile1 exists and the user is not
                    // a super admin) or FinYear >= 2016. For example, a super admin in 2016 still
                    // reaches the removal, while one in 2015 keeps mnupayfile.
                    if (payfile1 != null && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin || Convert.ToInt32(SessionHelper.Current.FinYear) >= 2016)
                    {
                        payfile.ChildItems.Remove(payfile1);
                    }
                }

                // Salary head is kept only for super admins in years before 2016. A
                // non-super-admin in 2015, or anyone in 2016 or later, loses it.
                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin || Convert.ToInt32(SessionHelper.Current.FinYear) >= 2016)
                {
                    MenuItem salaryhead = mnuTDS.FindItem("mnuAdministration/mnuSalaryHead");
                    // The parent is looked up again here rather than reusing payfile; both refer
                    // to mnuAdministration.
                    MenuItem MnuParent = mnuTDS.FindItem("mnuAdministration");
                    if (salaryhead != null)
                    {
                        MnuParent.ChildItems.Remove(salaryhead);
                    }
                }

                if (Convert.ToInt32(SessionHelper.Current.FinYear) >= 2016)
                {
                    // From 2016 the mnuTaxComputation item is dropped from Form 24Q.
                    mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/" + "mnuTaxComputation"));
                }

                if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && !SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsBranchAdmin)
                {
                    // mnuAckNoImport stays only for super admins and branch admins.
                    mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/" + "mnuAckNoImport"));
                }
        }
        else
        {
            // Without the MelriNix flag, mnuHelp is removed from the top level outright, while
            // every other removal below depends on mnuMasters being present.
            MenuItem MelriNix = mnuTDS.FindItem("mnuAdministration");
            MenuItem MelriNix1 = mnuTDS.FindItem("mnuMasters");
            MenuItem MelriNix2 = mnuTDS.FindItem("mnuHelp");

            if (MelriNix2 != null)
            {
                mnuTDS.Items.Remove(MelriNix2);
            }
            if (MelriNix1 != null)
            {
                MenuItem MelriNix3 = mnuTDS.FindItem("mnuMasters/mnuDeducteeEmpPensioner");
                if (MelriNix3 != null)
                {
                    // Two Masters children are removed, each only if found.
                    MelriNix1.ChildItems.Remove(MelriNix3);
                }
                MenuItem MelriNix4 = mnuTDS.FindItem("mnuMasters/mnuPurchaseOrder");
                if (MelriNix4 != null)
                {
                    MelriNix1.ChildItems.Remove(MelriNix4);
                }
                if (mnuTDS.FindItem("mnuForm24Q") != null)
                {
                    // These two removals depend only on the Form 24Q item existing. They take out
                    // mnuTaxComputation and the pensioner salary details item under quarter 4.
                    mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/" + "mnuTaxComputation"));
                    mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/" + "mnuPensionerSalaryDetails"));
                }
                MenuItem MelriNix5 = mnuTDS.FindItem("mnuAdministration");
                if (!(Convert.IsDBNull(MelriNix5)))
                {
                    // The salary head, pay file and email definition entries are removed from
                    // Administration, each only if its lookup found it.
                    MenuItem MelriNix6 = mnuTDS.FindItem("mnuAdministration/mnuSalaryHead");
                    MenuItem MelriNix7 = mnuTDS.FindItem("mnuAdministration/mnupayfile");
                    MenuItem MelriNix8 = mnuTDS.FindItem("mnuAdministration/mnuEmailDef");
                    
                    if (MelriNix6 != null)
                    {
                        MelriNix5.ChildItems.Remove(MelriNix6);
                    }
                    if (MelriNix7 != null)
                    {
                        MelriNix5.ChildItems.Remove(MelriNix7);
                    }
                    if (MelriNix8 != null)
                    {
                        MelriNix5.ChildItems.Remove(MelriNix8);
                    }
                    
                }

                MenuItem MelriNix9 = mnuTDS.FindItem("mnuImportExport");
                if (!(Convert.IsDBNull(MelriNix9)))
                {
                    // mnuPensionerImport under import/export and the nested Form 16 reports item
                    // under mnuForm16F24 are removed the same way.
                    MenuItem MelriNix10 = mnuTDS.FindItem("mnuImportExport/" + "mnuPensionerImport");
                    if (MelriNix10 != null)
                    {
                        MelriNix9.ChildItems.Remove(MelriNix10);
                    }
                }

                MenuItem MelriNix11 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24");
                if (!(Convert.IsDBNull(MelriNix11)))
                {
                    MenuItem MelriNix12 = mnuTDS.FindItem("mnuForm24Q/mnuForm16F24/mnuForm16Reports");
                    if (MelriNix12 != null)
                    {
                        MelriNix11.ChildItems.Remove(MelriNix12);
                    }
                }

                // Here mnuAckNoImport is removed for every role, whereas the licensed branch keeps
                // it for super and branch admins.
                if (mnuTDS.FindItem("mnuImportExport/" + "mnuAckNoImport") != null)
                {
                    mnuTDS.FindItem("mnuImportExport").ChildItems.Remove(mnuTDS.FindItem("mnuImportExport/" + "mnuAckNoImport"));
                }
               
            }
        }
    }

    /// <summary>
    /// Controls three Administration items from the SYNORO, UDA and UDP flags. mnuCustomExport11_1
    /// survives if SYNORO or UDP is licensed, and mnuCustomExport11_2 survives if any of the three
    /// is. Under SYNORO, mnuReports is kept only for super admins. For example, UDA alone removes
    /// 11_1 but keeps 11_2, and no flag at all removes both.
    /// </summary>
    private void CheckLicenseForSYNORO()
    {
        MenuItem SYNOROMenuItem = null;
        // The Administration parent is looked up once and reused for all three removals.
        MenuItem SYNOROMenuItemParent = mnuTDS.FindItem("mnuAdministration");

        if (!Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.SYNORO] && !Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.UDP])
        {
            SYNOROMenuItem = mnuTDS.FindItem("mnuAdministration/" + "mnuCustomExport11_1");

            if (SYNOROMenuItem != null)
            {
                SYNOROMenuItemParent.ChildItems.Remove(SYNOROMenuItem);
            }
        }

        if (Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.SYNORO])
        {
            MenuItem SYNOROMenuReports = mnuTDS.FindItem("mnuAdministration/" + "mnuReports");
            // mnuReports is removed only when SYNORO is licensed and the user is not a super
            // admin. Without SYNORO this step leaves it alone.
            if (!SessionHelper.Current.AuthenticationService.AuthenticatedUser.IsSuperAdmin && SYNOROMenuReports != null)
            {
                SYNOROMenuItemParent.ChildItems.Remove(SYNOROMenuReports);
            }
        }

        // The 11_2 export is dropped only when all three flags are off. For example, SYNORO off,
        // UDA on and UDP off fails the second operand, so the item stays.
        if (!Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.SYNORO] && !Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.UDA] && !Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.UDP])
        {
            SYNOROMenuItem = mnuTDS.FindItem("mnuAdministration/" + "mnuCustomExport11_2");

            if (SYNOROMenuItem != null)
            {
                SYNOROMenuItemParent.ChildItems.Remove(SYNOROMenuItem);
            }
        }
    }

    /// <summary>
    /// Removes mnuCustomExport10 from Administration when the DRAROVIO flag is off. With the flag
    /// on, this method leaves the menu untouched.
    /// </summary>
    private void CheckLicenseForDRAROVIO()
    {
        if (!(Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.DRAROVIO]))
        {

            MenuItem UDAMenuItem = mnuTDS.FindItem("mnuAdministration/" + "mnuCustomExport10");
            MenuItem UDAMenuItemParent = mnuTDS.FindItem("mnuAdministration");
            if (UDAMenuItem != null)
            {
                UDAMenuItemParent.ChildItems.Remove(UDAMenuItem);
            }
        }
    }
    #endregion Private methods
}
