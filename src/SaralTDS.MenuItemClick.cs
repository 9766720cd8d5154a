/*
 * Turns a click on the master page's main menu into a browser redirect to the page chosen by the
 * item's Value. Each click first draws one key, and every Encrypt_Query_String_Master call for
 * that click uses it to build the Form, Quarter, ID or type values placed in the target URL. For
 * the deduction-details items and the revised-form item, the address is stored in an S_ field
 * before the chain runs and read back by the matching branch. Two license checks then run with the
 * same key. After that, a single if/else-if chain redirects to the first match. Response.Redirect
 * ends the response by aborting the thread, the closing catch absorbs that abort, and a Value with
 * no match leaves the postback to finish normally.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Resources;
using Jalsano;
using Jalsano.WebLicense;
using Jalsano.Security;
using Jalsano.TDS.BusinessObjects;

///<summary>
///<b>Page Name: <i>SaralTDS.master</i></b> <br/>
///<b>Description: </b>This page is the master page for <i>Saral TDS Utility</i> for all the form types.<br/>
///All java-script and style-sheets are defined in this page.<br/>
///Page title will be displayed as <i>Form24 / Form26 / Form27 / Form27E return preparation software</i>. <br/>
///</summary>
public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    ///<summary>
    ///<b>Name: <i>MenuItemClick</i></b> <br/>
    ///<b>Description: </b>When the Menu Item is clicked this method gets executed. <br/>
    ///</summary>
    ///<param> object sender: <br/> Gets the sender object(Main Menu) for which the event should be fired.</param>
    ///<param> MenuEventArgs e: <br/> Fires this event when a Menu Item in the Main Menu is clicked. </param>
    ///<returns><i>No value is returned from this method.</i></returns>
    protected void MenuItemClick(object sender, MenuEventArgs e) 
    {
        // The try covers key generation, the field assignments, both license checks and the whole
        // chain. Whichever branch redirects, the thread abort it raises reaches the single catch
        // at the end. An error thrown by GetRandomKey, Encrypt_Query_String_Master or either
        // license check is inside the same try but is not of the caught type, so this handler does
        // not absorb it.
        try
        {
        // The key is drawn once per click, before Value is inspected, so it is fetched even for
        // items such as mnuHelp whose URL carries no parameter. Every Encrypt_Query_String_Master
        // call below passes this same Sec_Key, so within one redirect the Form, Quarter and ID
        // parameters all come from calls made with one key. The next click calls GetRandomKey
        // again.
        string Sec_Key = random.GetRandomKey();
        // This block only stores addresses and sends nothing to the browser. Each if stands alone
        // rather than being chained with else, so every test runs on every click. Value can equal
        // only one of the strings, so at most one field is written per click, and fields for other
        // items keep whatever they already held.
        if(e.Item.Value=="mnuRevisedF24Form16")
        {
            // The stored path is a constant with no query string, so nothing here depends on
            // Sec_Key. The mnuRevisedF24Form16 branch near the Form16 entries later in the chain
            // passes this field to Response.Redirect unchanged.
            S_mnuRevisedF24Form16 = "~/Form16/RevisedForm16.aspx" ;
        }
        // The sixteen deduction-details items (Form24, Form26, Form27 and Form27E, each in four
        // quarters) get their address built here, not inside the chain. The chain branch with the
        // same Value string reads the field back, so the field it reads is always the one written
        // earlier in this same call.
        if (e.Item.Value == "mnuDedDetailsF24Q1")
        {
            // Example: for Value "mnuDedDetailsF24Q1" the field becomes
            // "~/Deduction/Deduction.aspx?Form=" + the result for "Form24" + "&Quarter=" + the
            // result for "Quarter1", both produced with Sec_Key. It has no ID parameter, which
            // distinguishes it from the Staff, OP and SP items of the same quarter; those append
            // ID "1", "2" or "3".
            S_mnuDedDetailsF24Q1 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF24Q2")
        {
            // Quarter 2 differs from quarter 1 only in the text "Quarter2" handed to
            // Encrypt_Query_String_Master; the Form text stays "Form24".
            S_mnuDedDetailsF24Q2 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF24Q3")
        {
            // For quarter 3 the Quarter text is "Quarter3". The mnuDedDetailsF24Q3 branch in the
            // chain reads this field back.
            S_mnuDedDetailsF24Q3 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF24Q4")
        {
            // This is the last Form24 test. Because these are separate ifs, control always moves
            // on to the Form26 tests even when a Form24 item has already matched; the only cost is
            // more string comparisons.
            S_mnuDedDetailsF24Q4 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key);
        }
        /*---------------------26---------------------*/

        if (e.Item.Value == "mnuDedDetailsF26Q1")
        {
            // The Form26 group has the same shape, with "Form26" as the Form text. The four
            // mnuDedDetailsF26Q branches in the chain read these fields back.
            S_mnuDedDetailsF26Q1 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF26Q2")
        {
            // Quarter 2 of Form26: the Form text is "Form26" and the Quarter text is "Quarter2".
            S_mnuDedDetailsF26Q2 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF26Q3")
        {
            // Quarter 3 of Form26, read back by the mnuDedDetailsF26Q3 branch.
            S_mnuDedDetailsF26Q3 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF26Q4")
        {
            // Quarter 4 of Form26, read back by the mnuDedDetailsF26Q4 branch after the 15G and
            // 15H quarter 4 entries.
            S_mnuDedDetailsF26Q4 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key);
        }
        /*---------------------27---------------------*/
        if (e.Item.Value == "mnuDedDetailsF27Q1")
        {
            // The Form27 group repeats the pattern with "Form27" as the Form text, and each
            // quarter again calls Encrypt_Query_String_Master twice.
            S_mnuDedDetailsF27Q1 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27Q2")
        {
            // The extra spaces before the plus signs here and in quarter 3 are outside the string
            // literals, so the stored address has exactly the same shape as the other quarters.
            S_mnuDedDetailsF27Q2 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key)  + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27Q3")
        {
            // Quarter 3 of Form27, read back by the mnuDedDetailsF27Q3 branch.
            S_mnuDedDetailsF27Q3 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key)  + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27Q4")
        {
            // Quarter 4 of Form27, read back by the mnuDedDetailsF27Q4 branch.
            S_mnuDedDetailsF27Q4 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key);
        }
        /*---------------------27E---------------------*/
        if (e.Item.Value == "mnuDedDetailsF27EQ1")
        {
            // The Form27E group uses the Form text "Form27E" and otherwise matches the Form27
            // group, so two of the forms differ in the Form value by one letter.
            S_mnuDedDetailsF27EQ1 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27EQ2")
        {
            // Quarter 2 of Form27E, read back by the mnuDedDetailsF27EQ2 branch.
            S_mnuDedDetailsF27EQ2 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27EQ3")
        {
            // Quarter 3 of Form27E, read back by the mnuDedDetailsF27EQ3 branch.
            S_mnuDedDetailsF27EQ3 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key);
        }
        if (e.Item.Value == "mnuDedDetailsF27EQ4")
        {
            // After this test, at most one of the seventeen fields in this block holds a newly
            // built address. Control always continues to the license checks, whether or not a
            // field was written.
            S_mnuDedDetailsF27EQ4 = "~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key);
        }
        // Check user license for Normal Deduction audit trail
        CheckLicenseForAuditTrial(Sec_Key);

        // Check user license for Checker - maker Normal Deduction audit trail
        CheckLicenseForCheckerMakerNormalDeduction(Sec_Key);
        

        // Both license checks above run on every click, whatever the Value, and always before any
        // redirect; they receive the same Sec_Key used for the URLs. The chain starts only after
        // them, so the S_ fields it reads are as they stand once both calls have returned. The
        // chain compares Value by exact, case-sensitive equality and stops at the first match. The
        // redirect then aborts the request, so nothing after the chain runs for a matched item.
        if (e.Item.Value == "mnuHelp")
        {
            // Items that carry no parameters, like this help page and most administrative pages
            // below, pass a fixed path. Response.Redirect resolves the "~/" prefix against the
            // application root, so the address does not depend on the folder of the page currently
            // showing the menu.
            Response.Redirect("~/TDS_Help/Saral_TDS_Web.htm");
        }
        else if (e.Item.Value == "mnuHome")
        {
            // The home page is reached with no query string, like the settings, company and user
            // pages that follow.
            Response.Redirect("~/Shared/Home.aspx");
        }
        else if (e.Item.Value == "mnuDefaultSettings")
        {
            // Default settings and the other Settings pages later in the chain (PDF e-sign and
            // offline settings) all live in the Settings folder and take no parameters.
            Response.Redirect("~/Settings/DefaultSetting.aspx");
        }
        else if (e.Item.Value == "mnuBranch")
        {
            Response.Redirect("~/Company/Branch.aspx");
        }
        else if (e.Item.Value == "mnuUsers")
        {
            // Users and user roles are in separate folders, Authentication and UserRoles, although
            // they sit next to each other in the chain.
            Response.Redirect("~/Authentication/Users.aspx");
        }
        else if (e.Item.Value == "mnuUserRoles")
        {
            Response.Redirect("~/UserRoles/UserRoles.aspx");
        }
        else if (e.Item.Value == "mnuSummary")
        {
            Response.Redirect("~/Summary/Summary.aspx");
        }
        else if (e.Item.Value == "mnuUserLog")
        {
            // The user log page is reached with a fixed path; nothing about the current user is
            // added to the URL here.
            Response.Redirect("~/UserLogDetail/UserLogDetail.aspx");
        }
        else if (e.Item.Value == "mnuAsgnBranches")
        {
            // Assign branches has a second, separately routed item, mnuAsgnBranchesCus, that leads
            // to a page in the CustomerDetails folder.
            Response.Redirect("~/AssignBranches/AssignBranch.aspx");
        }
        else if (e.Item.Value == "mnuChallanPayInt")
        {
            // The challan payment integration page shares the Challan folder with the per-quarter
            // challan pages, but unlike them it is reached without Form or Quarter.
            Response.Redirect("~/Challan/ChallansPaymentIntegration.aspx");
        }

        else if (e.Item.Value == "mnuSalaryHeads")
        {
            // Four salary-related items send the user into the SalaryHeads folder, each to a
            // different page; none of them passes a parameter.
            Response.Redirect("~/SalaryHeads/SalaryHeads.aspx");
        }
        else if (e.Item.Value == "mnuLoans")
        {
            Response.Redirect("~/SalaryHeads/InterestFreeConcLoan.aspx");
        }
        else if (e.Item.Value == "mnuDTF")
        {
            Response.Redirect("~/SalaryHeads/DTF_Scale.aspx");
        }
        else if (e.Item.Value == "mnuTaxSlab")
        {
            Response.Redirect("~/SalaryHeads/TaxSlabs.aspx");
        }
        else if (e.Item.Value == "mnuSalaryRecalculation")
        {
            // Salary recalculation opens from the SalaryDetails folder, the same folder as the
            // salary details and tax computation pages further down.
            Response.Redirect("~/SalaryDetails/SalaryRecalculation.aspx");
        }
        else if (e.Item.Value == "mnuTextImport") // custom form F001
        {
            // The Customization import pages are reached from Values that do not follow one naming
            // rule. mnuTextImport goes to Import_F001, mnuCustomExport to Import_F002, and
            // mnupayfile to Import_F009. Adding a new entry therefore needs its own explicit
            // branch.
            Response.Redirect("~/Customization/Import_F001.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport007_1") // custom form 007_1
        {
            // The two 007 items differ only in the suffix _1 or _2, in both the Value and the page
            // name.
            Response.Redirect("~/Customization/Import_F007_1.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport007_2") // custom form 007_2
        {
            Response.Redirect("~/Customization/Import_F007_2.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport006") // custom form 006
        {
            // Import_F006 is reached from mnuCustomExport006. Import_F003, F004 and F005 are
            // reached further down, near the other import and export entries.
            Response.Redirect("~/Customization/Import_F006.aspx");
        }
        else if (e.Item.Value == "mnuReports")
        {
            // The reports item goes to a page in the Reports folder without any Form parameter,
            // unlike the per-form MIS report items.
            Response.Redirect("~/Reports/InternetScrollDirectTaxes.aspx");
        }
        else if (e.Item.Value == "mnuTDSRate")
        {
            Response.Redirect("~/Rate/TDSRate.aspx");
        }
        else if (e.Item.Value == "mnuAudit")
        {
            // The audit page is reached with a fixed path. The license checks that ran before the
            // chain receive Sec_Key, but they pass nothing into this URL.
            Response.Redirect("~/Audit/Audit.aspx");
        }
        else if (e.Item.Value == "mnuEmailDef")
        {
            // Email defaulters sits in the eTDSReturn folder alongside the quarterly return page
            // and the bulk return page.
            Response.Redirect("~/eTDSReturn/Email_Defaulters.aspx");
        }
        else if (e.Item.Value == "mnupayfile")
        {
            // The Value "mnupayfile" starts its second word with a lower-case p. Equality here is
            // case-sensitive, so the menu item must carry exactly this text for the branch to
            // match.
            Response.Redirect("~/Customization/Import_F009.aspx");
        }
        else if (e.Item.Value == "mnuMismatchDetail")
        {
            Response.Redirect("~/MismatchDetails/MismatchDetails.aspx");
        }
        else if (e.Item.Value == "mnuchkDigit")
        {
            // "mnuchkDigit" mixes cases in the same way, and only an item with that exact Value
            // reaches Checkdigit.aspx.
            Response.Redirect("~/Deduction/Checkdigit.aspx");
        }

        else if (e.Item.Value == "mnuMapping")
        {
            // Code mapping takes no parameters.
            Response.Redirect("~/Mapping/CodeMapping.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport008") // custom form F008
        {
            // Import_F008 follows the same naming pattern as the other numbered custom import
            // pages.
            Response.Redirect("~/Customization/Import_F008.aspx");
        }
        else if (e.Item.Value == "mnuEReturnHistory")
        {
            Response.Redirect("~/eReturnHistory/eReturnHistory.aspx");
        }
        else if (e.Item.Value == "mnuCSIupload")
        {
            // CSI upload opens the import page in the CSIUpload folder with a fixed path.
            Response.Redirect("~/CSIUpload/CSIImport.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport10") // custom form F010
        {
            // The F010 to F016 custom pages below are separate branches. The suffixed Values (_1,
            // _2) and the page names match, but each must still be listed on its own.
            Response.Redirect("~/Customization/Import_F010.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport11_1") // custom form 11_1
        {
            Response.Redirect("~/Customization/Import_F011_1.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport11_2") // custom form 11_2
        {
            Response.Redirect("~/Customization/Import_F011_2.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport12") // custom form F012
        {
            Response.Redirect("~/Customization/Import_F012.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport12_2") // custom form F012_2
        {
            // mnuCustomExport12_2 and mnuCustomExport12 lead to different pages, Import_F012_2 and
            // Import_F012.
            Response.Redirect("~/Customization/Import_F012_2.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport13_1") // custom form F013_1
        {
            Response.Redirect("~/Customization/Import_F013_1.aspx");
        }
        else if (e.Item.Value == "mnuBulkEreturn")
        {
            // The two bulk return items go to different folders: the general bulk return page in
            // eTDSReturn, and the 15G/15H bulk return page in eReturnF15GH.
            Response.Redirect("~/eTDSReturn/BulkEreturn.aspx");
        }
        else if (e.Item.Value == "mnuBulkEreturnF15GH")
        {
            Response.Redirect("~/eReturnF15GH/BulkEreturnF15GH.aspx");
        }
        else if (e.Item.Value == "mnuTransferBranch")
        {
            // Transfer branch opens with a fixed path, with no branch identifier in the URL.
            Response.Redirect("~/TransferBranch/TransferBranch.aspx");
        }
        else if (e.Item.Value == "mnuManageData")
        {
            // Manage data lives in the MismatchDetails folder next to the mismatch detail page,
            // although the two are reached from separate items.
            Response.Redirect("~/MismatchDetails/ManageData.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport14_1") // custom form F014_1
        {
            Response.Redirect("~/Customization/Import_F014_1.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport15_1") // custom form F015_1
        {
            Response.Redirect("~/Customization/Import_F015_1.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport16") // custom form F016
        {
            // Import_F016 is the last of the numbered custom imports in this stretch. F017 and
            // F018 come later, after the 27E entries.
            Response.Redirect("~/Customization/Import_F016.aspx");
        }
        else if (e.Item.Value == "mnuPDFeSignSettings")
        {
            // Both settings pages here take no parameters.
            Response.Redirect("~/Settings/PDFeSignSetting.aspx");
        }
        else if (e.Item.Value == "mnuTINofflineSettings")
        {
            Response.Redirect("~/Settings/TinOfflineSettings.aspx");
        }
        /* ########################################### End of Form 24 #########################################*/
        else if (e.Item.Value == "mnuDeductor")
        {
            // The marker line above does not end anything in the code; the else-if chain continues
            // unbroken, and the deductor and deductee items below are matched in the same single
            // pass.
            Response.Redirect("~/Deductor/Deductor.aspx");
        }
        else if (e.Item.Value == "mnuDeducteeEmp")
        {
            // Employee.aspx is reached by two items that differ only in ID: "1" for mnuDeducteeEmp
            // and "2" for mnuDeducteeEmpPensioner. The page can tell them apart only through that
            // parameter.
            Response.Redirect("~/Deductee/Employee.aspx?ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDeducteeEmpPensioner")
        {
            // The pensioner item passes "2" through Encrypt_Query_String_Master with the click's
            // key, the same way the employee item passes "1".
            Response.Redirect("~/Deductee/Employee.aspx?ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDeducteeNonEmp")
        {
            // NonEmployee.aspx uses the same split: ID "1" for mnuDeducteeNonEmp and "2" for
            // mnuDeducteeNonEmpBranch.
            Response.Redirect("~/Deductee/NonEmployee.aspx?ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDeducteeNonEmpBranch")
        {
            Response.Redirect("~/Deductee/NonEmployee.aspx?ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuPurchaseOrder")
        {
            // Purchase order takes no parameter.
            Response.Redirect("~/PurchaseOrder/PurchaseOrder.aspx");
        }
        //FORM 26 
        else if (e.Item.Value == "mnuBanks") 
        {
            // The remitting bank page is reached with a fixed path and no Form parameter.
            Response.Redirect("~/Bank/RemittingBank.aspx");
        }

        //FORM 24 G
        else if (e.Item.Value == "mnuTransactionDetails") 
        {
            // The five Form24G items use fixed paths with no Form or Quarter, unlike the quarterly
            // groups that follow.
            Response.Redirect("~/Form24G/Form24G.aspx");
        }
        else if (e.Item.Value == "mnueReturn") 
        {
            Response.Redirect("~/eReturnF24G/eReturnF24G.aspx");
        }
        else if (e.Item.Value == "mnuAcknowledgementNoF24G") 
        {
            // The Form24G acknowledgement page is in its own folder, separate from the per-form
            // acknowledgement page that receives a Form parameter.
            Response.Redirect("~/AcknowledgementNumberF24G/eReturnAcknowledgementNumberF24G.aspx");
        }
        else if (e.Item.Value == "mnuCorrection") 
        {
            // Correction status for Form24G is in CorrectionF24G; the per-form correction pages
            // below go to Correction/Status.aspx with Form and Quarter.
            Response.Redirect("~/CorrectionF24G/Status.aspx");
        }
        else if (e.Item.Value == "mnuImportFVUF24g") 
        {
            Response.Redirect("~/Form24G/ImportFVUF24G.aspx");
        }

        
        else if (e.Item.Value == "mnuReportPaymentST")
        {
            // ReportPayment.aspx is reached by two items. mnuReportPaymentST sends no query
            // string, and mnuReportPaymentGST sends ID "1", so the page sees the difference only
            // as the presence of ID.
            Response.Redirect("~/Deduction/ReportPayment.aspx");
        }

        else if (e.Item.Value == "mnuReportPaymentGST")
        {
            Response.Redirect("~/Deduction/ReportPayment.aspx?ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuTaxComputation")
        {
            // Tax computation opens the Salary page in SalaryDetails with no parameters.
            Response.Redirect("~/SalaryDetails/Salary.aspx");
        }
        /*-------------------------------------------24-------------------------------------------------*/
        /*--Quarter 1-*/
        else if (e.Item.Value == "mnuDedDetailsF24Q1")
        {
            // This reads back the field filled at the start of the same call, because both tests
            // compare against "mnuDedDetailsF24Q1". The address redirected to is therefore the one
            // built from this click's Sec_Key, not from an earlier click.
            Response.Redirect(S_mnuDedDetailsF24Q1);
        }
        else if (e.Item.Value == "mnuDedDetailsStaffF24Q1")
        {
            // The Staff, OP and SP items of a quarter add ID "1", "2" and "3" to the same Form and
            // Quarter pair, so a URL from this branch calls Encrypt_Query_String_Master three
            // times, all with one key. Unlike the plain details item, these build their address
            // inline.
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsOPF24Q1")
        {
            // ID "2" marks the OP variant. Form and Quarter are identical to the Staff branch
            // above.
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsSPF24Q1")
        {
            // ID "3" marks the SP variant, the last of the three ID values used for the Deduction
            // page.
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnuChaDetailsF24Q1")
        {
            // Challan details, bulk challan, data-quality report, return and correction pages all
            // receive the same Form and Quarter pair as the deduction page. Each page's address
            // differs only in its path.
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF24Q1")
        {
            // The else-if that shares a line with the closing brace is only a layout detail; it is
            // part of the same chain as every other branch.
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }        else if (e.Item.Value == "mnuDQRF24Q1")
        {
            // The data-quality report takes Form and Quarter, as in every Form24, Form26 and
            // Form27 quarter.
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF24Q1")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF24Q1")
        {
            // Correction status takes Form and Quarter. Form24G correction earlier goes to a
            // different folder with no parameters.
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
       
        /*--Quarter 2--*/
        else if (e.Item.Value == "mnuDedDetailsF24Q2")
        {
            // The Quarter 2 entries mirror Quarter 1. The Form text is still "Form24" and only the
            // Quarter text changes, to "Quarter2", across all nine branches of this quarter.
            Response.Redirect(S_mnuDedDetailsF24Q2);
        }
        else if (e.Item.Value == "mnuDedDetailsStaffF24Q2")
        {
            // ID "1" for Staff, as in every quarter of Form24.
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsOPF24Q2")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsSPF24Q2")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnuChaDetailsF24Q2")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF24Q2")
        {
            // Bulk challan for quarter 2 differs from challan details only in the page path.
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF24Q2")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF24Q2")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF24Q2")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }

        /*--Quarter 3--*/
        else if (e.Item.Value == "mnuDedDetailsF24Q3")
        {
            // The quarter 3 details item reads back the field filled for the same Value at the
            // start of this call.
            Response.Redirect(S_mnuDedDetailsF24Q3);
        }
        else if (e.Item.Value == "mnuDedDetailsStaffF24Q3")
        {
            // The quarter 3 Staff, OP and SP branches follow the same ID "1", "2", "3" scheme.
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsOPF24Q3")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsSPF24Q3")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnuChaDetailsF24Q3")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF24Q3")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF24Q3")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF24Q3")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF24Q3")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }

        /*--Quarter 4--*/
        else if (e.Item.Value == "mnuDedDetailsF24Q4")
        {
            // The quarter 4 details item reads back its field the same way as the other three
            // quarters of Form24.
            Response.Redirect(S_mnuDedDetailsF24Q4);
            
        }
        else if (e.Item.Value == "mnuDedDetailsStaffF24Q4")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsOPF24Q4")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsSPF24Q4")
        {
            Response.Redirect("~/Deduction/Deduction.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key) + "&ID=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnuChaDetailsF24Q4")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF24Q4")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuSalaryDetails")
        {
            // Salary details sits among the quarter 4 entries but carries no Form or Quarter.
            // Where a branch sits in the chain does not affect which Value it matches.
            Response.Redirect("~/SalaryDetails/SalaryDetails.aspx");
        }
        //Pensioner Salary
        else if (e.Item.Value == "mnuPensionerSalaryDetails")
        {
            // The pensioner salary item reaches the same SalaryDetails page, distinguished only by
            // ID "1".
            Response.Redirect("~/SalaryDetails/SalaryDetails.aspx?ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF24Q4")
        {
            // The quarter 4 data-quality report comes after the salary entries, but matching
            // depends only on the Value.
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF24Q4")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF24Q4")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuAcknowledgementNoF24")
        {
            // Acknowledgement number, linked challans and MIS reports take only a Form parameter
            // and no Quarter, because each covers the form as a whole.
            Response.Redirect("~/AcknowledgementNumber/eReturnAcknowledgementNumber.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key));
        }
        else if (e.Item.Value == "mnuDisplayLinkedChaF24")
        {
            Response.Redirect("~/DisplayLinkedChallans/DisplayLinkedChallans.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsForm16F24")
        {
            // Form16.aspx is reached with no parameters from both mnuDedDetailsForm16F24 and
            // mnuRevisedF24Form16Reports, while mnuForm16Reports adds ID "1".
            Response.Redirect("~/Form16/Form16.aspx");
        }
        else if (e.Item.Value == "mnuRevisedF24Form16")
        {
            // This is the only branch that redirects using the constant stored in the first block;
            // the field was written earlier in this call for the same Value.
            Response.Redirect(S_mnuRevisedF24Form16);
        }
        else if (e.Item.Value == "mnuRevisedF24Form16Reports")
        {
            Response.Redirect("~/Form16/Form16.aspx");
        }
        else if (e.Item.Value == "mnuForm16Reports")
        {
            // ID "1" is passed through Encrypt_Query_String_Master with the click's key, like the
            // other ID values.
            Response.Redirect("~/Form16/Form16.aspx?ID=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuForm16Download")
        {
            // Form16 download takes no parameters.
            Response.Redirect("~/Form16/Form16Download.aspx");
        }
        else if (e.Item.Value == "mnuMISReportsF24")
        {
            // MIS reports receive Form "Form24". The Form26, Form27 and Form27E variants later
            // differ only in that text.
            Response.Redirect("~/MISReports/MISReports.aspx?Form=" + Encrypt_Query_String_Master("Form24", Sec_Key));
        }
        else if (e.Item.Value == "mnuReversalRequest")
        {
            // The reversal request and approve/reject pages take no parameters.
            Response.Redirect("~/Reversal/ReversalRequest.aspx");
        }
        else if (e.Item.Value == "mnuReversalApproveReject")
        {
            Response.Redirect("~/Reversal/ReversalApproveReject.aspx");
        }
        /*-------------------------------------------15GH-------------------------------------------------*/
        /*--Quarter 1--*/
        else if (e.Item.Value == "mnuDetailsF15GQ1")
        {
            // The 15G and 15H items pass Quarter as a bare digit, "1" to "4", instead of
            // "Quarter1" to "Quarter4", and pass no Form. The Form15GH, eReturnF15GH and
            // CorrectionF15GH pages therefore receive a different quarter format from the
            // Deduction or Challan pages.
            Response.Redirect("~/Form15GH/Form15G.aspx?Quarter=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDetailsF15HQ1")
        {
            // Form15H.aspx uses the same bare-digit quarter as Form15G.aspx.
            Response.Redirect("~/Form15GH/Form15H.aspx?Quarter=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        else if (e.Item.Value == "mnueReturnF15GHQ1")
        {
            // The 15G/15H return page also takes only the bare-digit quarter.
            Response.Redirect("~/eReturnF15GH/eReturnF15GH.aspx?Quarter=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
         /*--------------------------------------------26---------------------------------------*/
        //Quarter 1
        else if (e.Item.Value == "mnuDedDetailsF26Q1")
        {
            // The 15G/15H and Form26 entries alternate quarter by quarter. Because each Value is
            // compared exactly, this interleaving only changes how many comparisons run before a
            // match, not which branch is chosen.
            Response.Redirect(S_mnuDedDetailsF26Q1);
        }
        else if (e.Item.Value == "mnuChaDetailsF26Q1")
        {
            // Form26 challan details take the Form text "Form26" with "Quarter1".
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF26Q1")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }

        else if (e.Item.Value == "mnuDQRF26Q1")
        {
            // The Form26 data-quality report follows the same Form and Quarter pattern as Form24.
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF26Q1")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF26Q1")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF15GHQ1")
        {
            // 15G/15H correction status goes to Status15gh.aspx with the bare-digit quarter, not
            // to the shared Correction/Status.aspx.
            Response.Redirect("~/CorrectionF15GH/Status15gh.aspx?Quarter=" + Encrypt_Query_String_Master("1", Sec_Key));
        }
        ///////////////////////Quarter 2///////////////////////////////////
        else if (e.Item.Value == "mnuDetailsF15GQ2")
        {
            // Quarter 2 of 15G passes "2"; the rest of the URL matches quarter 1.
            Response.Redirect("~/Form15GH/Form15G.aspx?Quarter=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDetailsF15HQ2")
        {
            Response.Redirect("~/Form15GH/Form15H.aspx?Quarter=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        else if (e.Item.Value == "mnueReturnF15GHQ2")
        {
            Response.Redirect("~/eReturnF15GH/eReturnF15GH.aspx?Quarter=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        /*---------------------------------- 26-------------------------------------*/
        //Quarter 2
        else if (e.Item.Value == "mnuDedDetailsF26Q2")
        {
            // The Form26 quarter 2 details item reads back the field filled before the license
            // checks.
            Response.Redirect(S_mnuDedDetailsF26Q2);
        }
        else if (e.Item.Value == "mnuChaDetailsF26Q2")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF26Q2")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF26Q2")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF26Q2")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF26Q2")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF15GHQ2")
        {
            // The quarter 2 15G/15H correction passes "2".
            Response.Redirect("~/CorrectionF15GH/Status15gh.aspx?Quarter=" + Encrypt_Query_String_Master("2", Sec_Key));
        }
        //////////////////////////Quarter 3/////////////////////////////////////
        else if (e.Item.Value == "mnuDetailsF15GQ3")
        {
            // Quarter 3 of 15G passes "3".
            Response.Redirect("~/Form15GH/Form15G.aspx?Quarter=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnuDetailsF15HQ3")
        {
            Response.Redirect("~/Form15GH/Form15H.aspx?Quarter=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        else if (e.Item.Value == "mnueReturnF15GHQ3")
        {
            Response.Redirect("~/eReturnF15GH/eReturnF15GH.aspx?Quarter=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        /*---------------------------------- 26-------------------------------------*/
        //Quarter 3
        else if (e.Item.Value == "mnuDedDetailsF26Q3")
        {
            // The Form26 quarter 3 details item reads back its field.
            Response.Redirect(S_mnuDedDetailsF26Q3);
        }
        else if (e.Item.Value == "mnuChaDetailsF26Q3")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF26Q3")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF26Q3")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF26Q3")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF26Q3")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF15GHQ3")
        {
            // The quarter 3 15G/15H correction passes "3".
            Response.Redirect("~/CorrectionF15GH/Status15gh.aspx?Quarter=" + Encrypt_Query_String_Master("3", Sec_Key));
        }
        ///////////////////////////////Quarter 4//////////////////////////////////

        else if (e.Item.Value == "mnuDetailsF15GQ4")
        {
            // Quarter 4 of 15G passes "4", the highest quarter digit used.
            Response.Redirect("~/Form15GH/Form15G.aspx?Quarter=" + Encrypt_Query_String_Master("4", Sec_Key));
        }
        else if (e.Item.Value == "mnuDetailsF15HQ4")
        {
            Response.Redirect("~/Form15GH/Form15H.aspx?Quarter=" + Encrypt_Query_String_Master("4", Sec_Key));
        }
        else if (e.Item.Value == "mnueReturnF15GHQ4")
        {
            Response.Redirect("~/eReturnF15GH/eReturnF15GH.aspx?Quarter=" + Encrypt_Query_String_Master("4", Sec_Key));
        }
        /*---------------------------------- 26-------------------------------------*/
        //Quarter 4
        else if (e.Item.Value == "mnuDedDetailsF26Q4")
        {
            // The Form26 quarter 4 details item reads back its field.
            Response.Redirect(S_mnuDedDetailsF26Q4);
        }
        else if (e.Item.Value == "mnuChaDetailsF26Q4")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF26Q4")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF26Q4")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF26Q4")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF26Q4")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF15GHQ4")
        {
            // The quarter 4 15G/15H correction passes "4".
            Response.Redirect("~/CorrectionF15GH/Status15gh.aspx?Quarter=" + Encrypt_Query_String_Master("4", Sec_Key));
        }
        else if (e.Item.Value == "mnuAcknowledgementNoF26")
        {
            // The Form26 acknowledgement page takes only Form "Form26".
            Response.Redirect("~/AcknowledgementNumber/eReturnAcknowledgementNumber.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
        else if (e.Item.Value == "mnuAckNo15GHF26")
        {
            // The 15G/15H acknowledgement page receives Form "Form26". It is the only 15G/15H
            // entry given a Form parameter.
            Response.Redirect("~/AcknowledgementNumberF15GH/eReturnAcknowledgementNumberF15GH.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
        else if (e.Item.Value == "mnuDisplayLinkedChaF26")
        {
            // Linked challans for Form26 take only the Form value.
            Response.Redirect("~/DisplayLinkedChallans/DisplayLinkedChallans.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsF26Q4_26Q4_1")
        {
            // Form16A.aspx and Form16AReport.aspx serve Form26 through these two Values, Form27
            // through the _27Q4_ pair and Form27E through mnuF27D and mnuF27DReport. Only the Form
            // parameter tells the pages which form is meant.
            Response.Redirect("~/Form16A/Form16A.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsF26Q4_26Q4_2")
        {
            // The report page receives the same Form text as the entry page above.
            Response.Redirect("~/Form16A/Form16AReport.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
        else if (e.Item.Value == "mnuMISReportsF26")
        {
            // MIS reports for Form26 pass "Form26".
            Response.Redirect("~/MISReports/MISReports.aspx?Form=" + Encrypt_Query_String_Master("Form26", Sec_Key));
        }
         /*---------------------------------- 27-------------------------------------*/
        /*--Quarter 1--*/
        else if (e.Item.Value == "mnuDedDetailsF27Q1")
        {
            // The Form27 details items read back the fields built in the first block, as the
            // Form24 and Form26 ones do.
            Response.Redirect(S_mnuDedDetailsF27Q1);
           
        }
        else if (e.Item.Value == "mnuChaDetailsF27Q1")
        {
            // Form27 challan details pass "Form27" and the quarter text.
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27Q1")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF27Q1")
        {
            // The Form27 data-quality report has the same shape as Form24 and Form26.
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27Q1")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27Q1")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        /*--Quarter 2--*/
        else if (e.Item.Value == "mnuDedDetailsF27Q2")
        {
            // Quarter 2 of Form27 reads back its field.
            Response.Redirect(S_mnuDedDetailsF27Q2);
        }
        else if (e.Item.Value == "mnuChaDetailsF27Q2")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27Q2")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF27Q2")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27Q2")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27Q2")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        /*--Quarter 3--*/
        else if (e.Item.Value == "mnuDedDetailsF27Q3")
        {
            // Quarter 3 of Form27 reads back its field.
            Response.Redirect(S_mnuDedDetailsF27Q3);
        }
        else if (e.Item.Value == "mnuChaDetailsF27Q3")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27Q3")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF27Q3")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27Q3")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27Q3")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        /*--Quarter 4--*/
        else if (e.Item.Value == "mnuDedDetailsF27Q4")
        {
            // Quarter 4 of Form27 reads back its field.
            Response.Redirect(S_mnuDedDetailsF27Q4);
        }
        else if (e.Item.Value == "mnuChaDetailsF27Q4")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27Q4")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuDQRF27Q4")
        {
            Response.Redirect("~/DataQualityReport/DataQualityReport.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27Q4")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27Q4")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuAcknowledgementNoF27")
        {
            // The Form27 acknowledgement page takes only Form "Form27".
            Response.Redirect("~/AcknowledgementNumber/eReturnAcknowledgementNumber.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key));
        }
        else if (e.Item.Value == "mnuDisplayLinkedChaF27")
        {
            Response.Redirect("~/DisplayLinkedChallans/DisplayLinkedChallans.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsF26Q4_27Q4_1")
        {
            // The Form27 pair passes "Form27" to the same two Form16A pages used by Form26.
            Response.Redirect("~/Form16A/Form16A.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key));
        }
        else if (e.Item.Value == "mnuDedDetailsF26Q4_27Q4_2")
        {
            Response.Redirect("~/Form16A/Form16AReport.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key));
        }
        else if (e.Item.Value == "mnuMISReportsF27")
        {
            // MIS reports for Form27 pass "Form27".
            Response.Redirect("~/MISReports/MISReports.aspx?Form=" + Encrypt_Query_String_Master("Form27", Sec_Key));
        }
        /* ########################################### End of Form 27 #########################################*/
     
        /*---------------------------------- 27E-------------------------------------*/
        /*--Quarter 1--*/
        else if (e.Item.Value == "mnuDedDetailsF27EQ1")
        {
            // Each Form27E quarter follows the same pattern with "Form27E" as the Form text. The
            // details item reads back the field built in the first block.
            Response.Redirect(S_mnuDedDetailsF27EQ1);
        }
        else if (e.Item.Value == "mnuChaDetailsF27EQ1")
        {
            // Form27E challan details pass "Form27E" and "Quarter1".
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27EQ1")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27EQ1")
        {
            // The Form27E return page takes Form and Quarter, like the other forms.
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27EQ1")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter1", Sec_Key));
        }
        /*--Quarter 2--*/
        else if (e.Item.Value == "mnuDedDetailsF27EQ2")
        {
            // Quarter 2 of Form27E reads back its field.
            Response.Redirect(S_mnuDedDetailsF27EQ2);
        }
        else if (e.Item.Value == "mnuChaDetailsF27EQ2")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27EQ2")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27EQ2")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27EQ2")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter2", Sec_Key));
        }
        /*--Quarter 3--*/
        else if (e.Item.Value == "mnuDedDetailsF27EQ3")
        {
            // Quarter 3 of Form27E reads back its field.
            Response.Redirect(S_mnuDedDetailsF27EQ3);
        }
        else if (e.Item.Value == "mnuChaDetailsF27EQ3")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27EQ3")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27EQ3")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27EQ3")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter3", Sec_Key));
        }
        /*--Quarter 4--*/
        else if (e.Item.Value == "mnuDedDetailsF27EQ4")
        {
            // Quarter 4 of Form27E reads back its field, the last S_ field the chain reads.
            Response.Redirect(S_mnuDedDetailsF27EQ4);
        }
        else if (e.Item.Value == "mnuChaDetailsF27EQ4")
        {
            Response.Redirect("~/Challan/ChallanDetails.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuBulkChaDetailsF27EQ4")
        {
            Response.Redirect("~/Challan/BulkChallan.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnueTDSReturnF27EQ4")
        {
            Response.Redirect("~/eTDSReturn/eTDSReturn.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuCorrectionF27EQ4")
        {
            Response.Redirect("~/Correction/Status.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key) + "&Quarter=" + Encrypt_Query_String_Master("Quarter4", Sec_Key));
        }
        else if (e.Item.Value == "mnuAcknowledgementNoF27E")
        {
            // The Form27E acknowledgement page takes only Form "Form27E".
            Response.Redirect("~/AcknowledgementNumber/eReturnAcknowledgementNumber.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key));
        }
        else if (e.Item.Value == "mnuDisplayLinkedChaF27E")
        {
            Response.Redirect("~/DisplayLinkedChallans/DisplayLinkedChallans.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key));
        }
        else if (e.Item.Value == "mnuF27D")
        {
            // mnuF27D and mnuF27DReport reach the same Form16A pages as the Form26 and Form27
            // pairs, distinguished by Form "Form27E".
            Response.Redirect("~/Form16A/Form16A.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key));
        }
        else if (e.Item.Value == "mnuF27DReport")
        {
            Response.Redirect("~/Form16A/Form16AReport.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key));
        }
        else if (e.Item.Value == "mnuMISReportsF27E")
        {
            // MIS reports for Form27E pass "Form27E".
            Response.Redirect("~/MISReports/MISReports.aspx?Form=" + Encrypt_Query_String_Master("Form27E", Sec_Key));
        }
         /*########################################### End of Form 27E #########################################*/
    
        else if (e.Item.Value == "mnuFVUImport")
        {
            // The import and export entries from here on take fixed paths with no parameters.
            Response.Redirect("~/ImportExport/ImportFVU.aspx");
        }
        else if (e.Item.Value == "mnuImport")
        {
            Response.Redirect("~/ImportExport/Import.aspx");
        }
        else if (e.Item.Value == "mnuExport")
        {
            Response.Redirect("~/ImportExport/Export.aspx");
        }
        else if (e.Item.Value == "mnuImport15GH")
        {
            // The 15G/15H import has its own page in ImportExport.
            Response.Redirect("~/ImportExport/Import15GH.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport")
        {
            // mnuCustomExport, without a number, goes to Import_F002.
            Response.Redirect("~/Customization/Import_F002.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport003")
        {
            Response.Redirect("~/Customization/Import_F003.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport004")
        {
            Response.Redirect("~/Customization/Import_F004.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport005")
        {
            Response.Redirect("~/Customization/Import_F005.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport017")
        {
            // Import_F017 and Import_F018 follow the same naming pattern as the earlier custom
            // imports.
            Response.Redirect("~/Customization/Import_F017.aspx");
        }
        else if (e.Item.Value == "mnuCustomExport018")
        {
            Response.Redirect("~/Customization/Import_F018.aspx");
        }
        else if (e.Item.Value == "mnuBranchImport")
        {
            // Branch user import is in ImportExport, not Customization.
            Response.Redirect("~/ImportExport/BranchUserImport.aspx");
        }
        else if (e.Item.Value == "mnuPensionerImport")
        {
            // The pensioner import goes to Import_F009_P, next to the Import_F009 page reached
            // through mnupayfile.
            Response.Redirect("~/Customization/Import_F009_P.aspx");
        }
        else if (e.Item.Value == "mnuAckNoImport")
        {
            // Acknowledgement number import shares the AcknowledgementNumber folder with the
            // per-form acknowledgement page but takes no Form.
            Response.Redirect("~/AcknowledgementNumber/AckNoImport.aspx");
        }
        else if (e.Item.Value == "mnuTRACES")
        {
            // The type value "tds" is passed through Encrypt_Query_String_Master with the click's
            // key, like the Form and ID values elsewhere.
            Response.Redirect("~/OnlineTanRegistration/TANAccount.aspx?type=" + Encrypt_Query_String_Master("tds",Sec_Key));
        }
        else if (e.Item.Value == "mnuTRACES_Utilities")
        {
            // The utilities and direct login pages share the OnlineTanRegistration folder and take
            // no parameters.
            Response.Redirect("~/OnlineTanRegistration/TRACESUtilities.aspx");
        }
        else if (e.Item.Value == "mnuTRACESDirect")
        {
            Response.Redirect("~/OnlineTanRegistration/TracesLogin.aspx");
        } 
        else if (e.Item.Value == "mnuAccountingHeads")
        {
            // The CustomerDetails group below uses fixed paths for all its pages.
            Response.Redirect("~/CustomerDetails/AccountingHeads.aspx");
        }
        else if (e.Item.Value == "mnuAsgnBranchesCus")
        {
            Response.Redirect("~/CustomerDetails/CusAssignBranch.aspx");
        }

        else if (e.Item.Value == "mnuDirectTax")
        {
            // The direct tax master and payment pages are separate items, as are the indirect tax
            // pair that follows.
            Response.Redirect("~/CustomerDetails/DirectTaxMaster.aspx");
        }
        else if (e.Item.Value == "mnuDirectTaxPayment")
        {
            Response.Redirect("~/CustomerDetails/CustomerDTaxPayment.aspx");
        }
        else if (e.Item.Value == "mnuInDirectTax")
        {
            Response.Redirect("~/CustomerDetails/IndirectTaxMaster.aspx");
        }
        else if (e.Item.Value == "mnuInDirectTaxPayment")
        {
            Response.Redirect("~/CustomerDetails/CustomerItaxPayment.aspx");
        }
        else if (e.Item.Value == "mnuGenerateOutput")
        {
            // Generating output opens CustomerTaxOutput.aspx with no parameters.
            Response.Redirect("~/CustomerDetails/CustomerTaxOutput.aspx");
        }
        else if (e.Item.Value == "mnuCustomerAudit")
        {
            Response.Redirect("~/CustomerDetails/CustomerAudit.aspx");
        }
        else if (e.Item.Value == "mnuCinUpdate")
        {
            // CIN update is the last CustomerDetails entry.
            Response.Redirect("~/CustomerDetails/CinUpdate.aspx");
        }
       
        else if (e.Item.Value == "mnuTDSData")
        {
            // TDS data, bulk delete and Access data import each open from their own folder with a
            // fixed path.
            Response.Redirect("~/TDSData/TDSData.aspx");
        }
        
        else if (e.Item.Value == "mnuBulkDelete")
        {
            Response.Redirect("~/BulkDelete/BulkDelete.aspx");
        }
        
        else if (e.Item.Value == "mnuImportAccessData")
        {
            Response.Redirect("~/ImportAccessData/ImportAccessData.aspx");
        }


        else if (e.Item.Value == "mnuLogOut")
        {
            // By the time logout is reached, both license checks have already run for this click,
            // because they precede the chain for every item.
            Response.Redirect("~/Authentication/LogOut.aspx");
       }
        //FORM 26QAA TD
        else if(e.Item.Value=="mnuForm26QAATD")
        {
            // Both 26QAA items open pages in the Form26QAA folder without parameters.
            Response.Redirect("~/Form26QAA/Form26QAATD.aspx");
        }
        //FORM 26QAA eReturn
        else if(e.Item.Value=="mnuForm26QAAER")
        {
           Response.Redirect("~/Form26QAA/Form26QAAeReturn.aspx");
        }
        //eTutorials for TRACES and ePortal for registered users
        else if (e.Item.Value == "mnuETutorials")
        {
            // The tutorials page is reached with a fixed path in OnlineTanRegistration.
            Response.Redirect("~/OnlineTanRegistration/ETutorials.aspx");
        }
        else if(e.Item.Value=="mnuGrievanceAddressal")
        {
            // This is the final branch. A Value that matches none of them leaves the chain without
            // a redirect, so the method returns, no abort occurs and the current page's postback
            // continues to render.
            Response.Redirect("~/GrievanceAddressal/GrievanceAddressal.aspx");
        }
        }
        catch(System.Threading.ThreadAbortException)
        {
            // the abort with which Response.Redirect ends the response; any other error goes on to the error page
        }
        
     }

      
}   
