/*
 * Trims the mnuTDS menu of this master page so the user sees only the entries they are allowed.
 * EnableDisableMenu walks a fixed series of (section, feature) pairs, asks CheckAccessForControl
 * about each, and on a false answer looks the matching item up by its value path and detaches it,
 * from the menu's root list for top-level entries or from the parent's ChildItems for nested ones.
 * After the role checks it reads two licence flags for the session's financial year, then the
 * CorrectionRequest app setting. Every removal is guarded by a FindItem null check, so an entry
 * absent from the markup, or already gone with its parent, is simply skipped. The method returns
 * nothing and only edits the item tree, so it has an effect only once the menu's items exist.
 */
using System.Web.UI.WebControls;

public partial class SaralTDS : System.Web.UI.MasterPage, ICurrentUser
{
    /// <summary>
    /// Removes the menu items that access.set denies the user's role (CheckAccessForControl), the
    /// e-tutorials and tools as the licence has it, and the grievance menu unless CorrectionRequest is 1.
    /// </summary>
    private void EnableDisableMenu()
    {
        // Top-level sections come first, tested with pairs whose two arguments are the same name;
        // a false answer removes the whole root entry, which takes every item nested beneath it
        // out of the menu at once.
        if (!CheckAccessForControl("ImpExp", "ImpExp"))
        {
            // FindItem takes a value path, the Value of each MenuItem joined by the menu's
            // PathSeparator ('/' unless changed), and returns null when nothing matches, so this
            // guard turns the removal into a no-op when the markup has no such entry.
            if (mnuTDS.FindItem("mnuImportExport") != null)
            {
                // Items holds only the root-level entries, which is why this and the other
                // top-level removals call Items.Remove while every nested entry further down is
                // removed through its parent's ChildItems instead.
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuImportExport"));
            }
        }
        // The settings root follows the same pattern; FindItem is called a second time rather than
        // reusing the first result, so each removal searches the tree twice.
        if (!CheckAccessForControl("Settings", "Settings"))
        {
            if (mnuTDS.FindItem("mnuSettings") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuSettings"));
            }
        }
        // Removing the tax-related root here also removes mnuTaxRelated/mnuETutorials with it, so
        // the eTutorials licence check near the end then finds null and leaves the menu as it is.
        if (!CheckAccessForControl("TaxRelated", "TaxRelated"))
        {
            if (mnuTDS.FindItem("mnuTaxRelated") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTaxRelated"));
            }
        }
        // The tools root may also be removed later by the ESignature licence check; whichever of
        // the two runs second finds null and skips, so the root is never removed twice.
        if (!CheckAccessForControl("Tools", "Tools"))
        {
            if (mnuTDS.FindItem("mnuTool") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
            }
        }
        // From here the checks name a form section and a feature inside it; the acknowledgement
        // entry sits directly under the form's root, one level deep, not under a quarter.
        if (!CheckAccessForControl("F24Q", "AcknowledgementNo"))
        {
            ///################# Form 24Q ########################
            // AckF24Q
            if (mnuTDS.FindItem("mnuForm24Q/mnuAcknowledgementNoF24") != null)
            {
                // A child path such as mnuForm24Q/mnuAcknowledgementNoF24 can only match if
                // mnuForm24Q exists, so the parent lookup on this line is non-null whenever the
                // guard passed; Items.Remove here would not remove a nested item, hence
                // ChildItems.
                mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuAcknowledgementNoF24"));
            }
        }
        // Linked-challan display has its own key, separate from the acknowledgement key, so a role
        // can lose one of these two entries under 24Q and keep the other.
        if (!CheckAccessForControl("F24Q", "DisplayLinkedChallans"))
        {
            if (mnuTDS.FindItem("mnuForm24Q/mnuDisplayLinkedChaF24") != null)
            {
                mnuTDS.FindItem("mnuForm24Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuDisplayLinkedChaF24"));
            }
        }
        // The 26Q pair mirrors 24Q with F26 in the item values; the section key is F26Q, distinct
        // from the Form26Q key checked later for the whole root.
        if (!CheckAccessForControl("F26Q", "AcknowledgementNo"))
        {
            ///################# Form 26Q ########################
            if (mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26") != null)
            {
                // Parent is the form root mnuForm26Q, matching the one-level-deep path tested in
                // the guard.
                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAcknowledgementNoF26"));
            }
        }
        // Same guarded removal for the 26Q linked-challan entry, keyed on DisplayLinkedChallans
        // under F26Q.
        if (!CheckAccessForControl("F26Q", "DisplayLinkedChallans"))
        {
            if (mnuTDS.FindItem("mnuForm26Q/mnuDisplayLinkedChaF26") != null)
            {
                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuDisplayLinkedChaF26"));
            }
        }
        // The 27Q acknowledgement entry uses the value mnuAcknowledgementNoF27 under mnuForm27Q.
        if (!CheckAccessForControl("F27Q", "AcknowledgementNo"))
        {
            ///################# Form 27Q ########################
            if (mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27") != null)
            {
                mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuAcknowledgementNoF27"));
            }
        }
        // The linked-challan entry for 27Q is keyed and removed like those of 24Q and 26Q.
        if (!CheckAccessForControl("F27Q", "DisplayLinkedChallans"))
        {
            if (mnuTDS.FindItem("mnuForm27Q/mnuDisplayLinkedChaF27") != null)
            {
                mnuTDS.FindItem("mnuForm27Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuDisplayLinkedChaF27"));
            }
        }
        // For 27EQ the item values end in F27E, not F27EQ, as the paths here show; if the markup's
        // values change, these strings must change with them or the guard quietly skips the
        // removal.
        if (!CheckAccessForControl("F27EQ", "AcknowledgementNo"))
        {
            ///################# Form 27EQ ########################
            if (mnuTDS.FindItem("mnuForm27EQ/mnuAcknowledgementNoF27E") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuAcknowledgementNoF27E"));
            }
        }
        // The 27EQ linked-challan entry is mnuDisplayLinkedChaF27E under mnuForm27EQ.
        if (!CheckAccessForControl("F27EQ", "DisplayLinkedChallans"))
        {
            if (mnuTDS.FindItem("mnuForm27EQ/mnuDisplayLinkedChaF27E") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuDisplayLinkedChaF27E"));
            }
        }
        // Challan details sit one level deeper, under each quarter node, so one denied permission
        // removes up to four items, mnuChaDetailsF24Q1 under mnuQuarter1 through
        // mnuChaDetailsF24Q4 under mnuQuarter4.
        if (!CheckAccessForControl("F24Q", "ChallanDetails"))
        {
            /// F24Q
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuChaDetailsF24Q1") != null)
            {
                // The collection passed to Remove is the quarter node's, mnuForm24Q/mnuQuarter1,
                // not the form root's; removing from the root's ChildItems would leave this
                // grandchild in place.
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuChaDetailsF24Q1"));
            }
            // Each quarter is guarded on its own, so a quarter missing from the markup does not
            // stop the removals for the other quarters.
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuChaDetailsF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuChaDetailsF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuChaDetailsF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuChaDetailsF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuChaDetailsF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuChaDetailsF24Q4"));
            }
        }
        // The 26Q challan-details entries are removed quarter by quarter, mnuChaDetailsF26Q1 to
        // mnuChaDetailsF26Q4.
        if (!CheckAccessForControl("F26Q", "ChallanDetails"))
        {
            /// F26Q
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuChaDetailsF26Q1") != null)
            {
                // Parent path is the quarter node under mnuForm26Q, mirroring the guard's path
                // minus its last segment.
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuChaDetailsF26Q1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuChaDetailsF26Q2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuChaDetailsF26Q2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuChaDetailsF26Q3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuChaDetailsF26Q3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuChaDetailsF26Q4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuChaDetailsF26Q4"));
            }
        }
        // The 27Q challan-details entries follow the same four-quarter pattern.
        if (!CheckAccessForControl("F27Q", "ChallanDetails"))
        {
            /// F27Q
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuChaDetailsF27Q1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuChaDetailsF27Q1"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuChaDetailsF27Q2") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuChaDetailsF27Q2"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuChaDetailsF27Q3") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuChaDetailsF27Q3"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuChaDetailsF27Q4") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuChaDetailsF27Q4"));
            }
        }
        // The 27EQ challan-details values end in F27EQ plus the quarter number, e.g.
        // mnuChaDetailsF27EQ1, unlike the F27E suffix of the acknowledgement entries.
        if (!CheckAccessForControl("F27EQ", "ChallanDetails"))
        {
            /// F27EQ
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuChaDetailsF27EQ1")!=null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuChaDetailsF27EQ1"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuChaDetailsF27EQ2") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuChaDetailsF27EQ2"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuChaDetailsF27EQ3") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuChaDetailsF27EQ3"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuChaDetailsF27EQ4") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuChaDetailsF27EQ4"));
            }
        }
        // DQR entries are removed per quarter in the same way, with item values mnuDQRF24Q1 to
        // mnuDQRF24Q4 under the 24Q quarter nodes.
        if (!CheckAccessForControl("F24Q", "DQR"))
        {
            /// F24Q
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDQRF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDQRF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDQRF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDQRF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDQRF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDQRF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDQRF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDQRF24Q4"));
            }
        }
        // For 26Q the DQR values run mnuDQRF26Q1 to mnuDQRF26Q4.
        if (!CheckAccessForControl("F26Q", "DQR"))
        {
            /// F26Q
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDQRF26Q1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDQRF26Q1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDQRF26Q2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDQRF26Q2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDQRF26Q3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDQRF26Q3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDQRF26Q4"));
            }
        }
        // For 27Q the DQR values run mnuDQRF27Q1 to mnuDQRF27Q4.
        if (!CheckAccessForControl("F27Q", "DQR"))
        {
            /// F27Q
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDQRF27Q1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDQRF27Q1"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDQRF27Q2") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDQRF27Q2"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDQRF27Q3") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDQRF27Q3"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDQRF27Q4"));
            }
        }
        // A false eTDSReturn answer for F24Q removes the return entry from all four 24Q quarters;
        // the value strings must match the markup exactly, e.g. mnueTDSReturnF24Q1.
        if (!CheckAccessForControl("F24Q", "eTDSReturn"))
        {
            /// F24Q
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnueTDSReturnF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnueTDSReturnF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnueTDSReturnF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnueTDSReturnF24Q4"));
            }
        }
        // The 26Q return entries are handled the same way under their own F26Q key.
        if (!CheckAccessForControl("F26Q", "eTDSReturn"))
        {
            ///F26Q
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueTDSReturnF26Q1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueTDSReturnF26Q2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueTDSReturnF26Q3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueTDSReturnF26Q4"));
            }
        }
        // The 27Q return entries, mnueTDSReturnF27Q1 to Q4, are removed from their quarter nodes.
        if (!CheckAccessForControl("F27Q", "eTDSReturn"))
        {
            /// F27Q
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnueTDSReturnF27Q1"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnueTDSReturnF27Q2"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnueTDSReturnF27Q3"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnueTDSReturnF27Q4"));
            }
        }
        // For 27EQ the return entries carry the full F27EQ suffix, e.g. mnueTDSReturnF27EQ3 under
        // mnuQuarter3.
        if (!CheckAccessForControl("F27EQ", "eTDSReturn"))
        {
            /// F27EQ
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnueTDSReturnF27EQ1") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnueTDSReturnF27EQ1"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnueTDSReturnF27EQ2") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnueTDSReturnF27EQ2"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnueTDSReturnF27EQ3") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnueTDSReturnF27EQ3"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnueTDSReturnF27EQ4") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnueTDSReturnF27EQ4"));
            }
        }
        // Correction-return entries follow the quarter pattern, one key removing up to four items,
        // mnuCorrectionF24Q1 to mnuCorrectionF24Q4.
        if (!CheckAccessForControl("F24Q", "CorrectionReturn"))
        {
            /// F24Q

            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuCorrectionF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuCorrectionF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuCorrectionF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuCorrectionF24Q4"));
            }
        }
        // The 26Q correction entries use the same per-quarter guards.
        if (!CheckAccessForControl("F26Q", "CorrectionReturn"))
        {
            /// F26Q

            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuCorrectionF26Q1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuCorrectionF26Q2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuCorrectionF26Q3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuCorrectionF26Q4"));
            }
        }
        // The 27Q correction entries use the same per-quarter guards.
        if (!CheckAccessForControl("F27Q", "CorrectionReturn"))
        {
            /// F27Q

            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuCorrectionF27Q1"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuCorrectionF27Q2"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuCorrectionF27Q3"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuCorrectionF27Q4"));
            }
        }
        // The 27EQ correction entries end in F27EQ plus the quarter number.
        if (!CheckAccessForControl("F27EQ", "CorrectionReturn"))
        {
            ///F27EQ
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuCorrectionF27EQ1") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuCorrectionF27EQ1"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuCorrectionF27EQ2") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuCorrectionF27EQ2"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuCorrectionF27EQ3") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuCorrectionF27EQ3"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuCorrectionF27EQ4") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuCorrectionF27EQ4"));
            }
        }
        // This acknowledgement entry sits directly under the 26Q root, not under a quarter, and is
        // governed by its own AckNo15GH key under F26Q.
        if (!CheckAccessForControl("F26Q", "AckNo15GH"))
        {
            ///F15G,15H
            //AckF26Q
            if (mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26") != null)
            {
                // The parent is the form root here, as with the other acknowledgement entries.
                mnuTDS.FindItem("mnuForm26Q").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuAckNo15GHF26"));
            }
        }
        // Form 15G and Form 15H entries appear in this method only beneath the 26Q quarters, each
        // under its own key, so a role may lose the 15G entries while keeping the 15H ones.
        if (!CheckAccessForControl("F26Q", "Form15G"))
        {
            /// 15G
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15GQ1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15GQ2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15GQ3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15GQ4"));
            }
        }
        // The 15H entries are removed per quarter with values mnuDetailsF15HQ1 to
        // mnuDetailsF15HQ4.
        if (!CheckAccessForControl("F26Q", "Form15H"))
        {
            /// 15H
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDetailsF15HQ1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDetailsF15HQ2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDetailsF15HQ3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDetailsF15HQ4"));
            }
        }
        // One key governs the combined 15G/15H e-return entry, one item per quarter,
        // mnueReturnF15GHQ1 to Q4.
        if (!CheckAccessForControl("F26Q", "Form15GHeReturn"))
        {
            /// 15G & 15H E-Return
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnueReturnF15GHQ1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnueReturnF15GHQ2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnueReturnF15GHQ3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnueReturnF15GHQ4"));
            }
        }
        // Under Masters only child entries are ever removed; this method has no removal of the
        // mnuMasters root itself, so that root stays even if all three children checked here go.
        if (!CheckAccessForControl("Masters", "Employee"))
        {
            /// Employee
            if (mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp") != null)
            {
                mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeEmp"));
            }
        }
        // The non-employee entry has its own key, independent of the employee one above.
        if (!CheckAccessForControl("Masters", "NonEmployee"))
        {
            if (mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp") != null)
            {
                mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeducteeNonEmp"));
            }
        }
        // Whole-form roots are checked after their children; if a root goes here, the earlier
        // child removals were harmless extra work, and every later child check for that form finds
        // null and skips, e.g. a denied Form24Q makes the F24Q DeductionDetails block below do
        // nothing.
        if (!CheckAccessForControl("Form24Q", "Form24Q"))
        {
            ///################# Form 24Q ########################
            if (mnuTDS.FindItem("mnuForm24Q") != null)
            {
                // Removing the root removes its quarter nodes and every entry under them in a
                // single call.
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm24Q"));
            }
        }
        // The Form26Q key controls the whole 26Q root, separate from the F26Q keys used for its
        // entries.
        if (!CheckAccessForControl("Form26Q", "Form26Q"))
        {
            ///################# Form 26Q ########################
            if (mnuTDS.FindItem("mnuForm26Q") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm26Q"));
            }
        }
        // The Form27Q key removes the whole 27Q root.
        if (!CheckAccessForControl("Form27Q", "Form27Q"))
        {
            ///################# Form 27Q ########################
            if (mnuTDS.FindItem("mnuForm27Q") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm27Q"));
            }
        }
        // The Form27EQ key removes the whole 27EQ root.
        if (!CheckAccessForControl("Form27EQ", "Form27EQ"))
        {
            ///################# Form 27EQ ########################
            if (mnuTDS.FindItem("mnuForm27EQ") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuForm27EQ"));
            }
        }
        // For 24Q, deduction details cover three entries per quarter, the plain one, a Staff one
        // and an OP one, so this one key can remove up to twelve items.
        if (!CheckAccessForControl("F24Q", "DeductionDetails"))
        {
            ///################# Deduction Details ########################
            ///## Form 24Q
            ///F24Q1
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsF24Q4"));
            }
            ///F24Q Staff
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1") != null)
            {
                // The Staff entries, mnuDedDetailsStaffF24Q1 to Q4, are removed from the same
                // quarter nodes under the same key.
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsStaffF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsStaffF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsStaffF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsStaffF24Q4"));
            }
            ///F24Q OTHER
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1") != null)
            {
                // The OP entries, mnuDedDetailsOPF24Q1 to Q4, complete the twelve.
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter1/mnuDedDetailsOPF24Q1"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter2/mnuDedDetailsOPF24Q2"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter3/mnuDedDetailsOPF24Q3"));
            }
            if (mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4") != null)
            {
                mnuTDS.FindItem("mnuForm24Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm24Q/mnuQuarter4/mnuDedDetailsOPF24Q4"));
            }
        }
        // For 26Q there is a single deduction-details entry per quarter, so at most four removals.
        if (!CheckAccessForControl("F26Q", "DeductionDetails"))
        {
            ///## Form 26Q
            ///F26Q1
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter1/mnuDedDetailsF26Q1"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDedDetailsF26Q2") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter2/mnuDedDetailsF26Q2"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDedDetailsF26Q3") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter3/mnuDedDetailsF26Q3"));
            }
            if (mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDedDetailsF26Q4") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuQuarter4/mnuDedDetailsF26Q4"));
            }
        }
        // For 27Q there is likewise one deduction-details entry per quarter.
        if (!CheckAccessForControl("F27Q", "DeductionDetails"))
        {
            ///#### Form 27Q
            ///F27Q1
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDedDetailsF27Q1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter1/mnuDedDetailsF27Q1"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDedDetailsF27Q2") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter2/mnuDedDetailsF27Q2"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDedDetailsF27Q3") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter3/mnuDedDetailsF27Q3"));
            }
            if (mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDedDetailsF27Q4") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuQuarter4/mnuDedDetailsF27Q4"));
            }
        }
        // For 27EQ the deduction-details values end in F27EQ plus the quarter number.
        if (!CheckAccessForControl("F27EQ", "DeductionDetails"))
        {
            ///#### Form 27EQ
            ///F27EQ1
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuDedDetailsF27EQ1") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter1/mnuDedDetailsF27EQ1"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuDedDetailsF27EQ2") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter2/mnuDedDetailsF27EQ2"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuDedDetailsF27EQ3") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter3/mnuDedDetailsF27EQ3"));
            }
            if (mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuDedDetailsF27EQ4") != null)
            {
                mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4").ChildItems.Remove(mnuTDS.FindItem("mnuForm27EQ/mnuQuarter4/mnuDedDetailsF27EQ4"));
            }
        }
        // Only the audit entry under mnuAdministration is removed; this method never removes the
        // administration root itself.
        if (!CheckAccessForControl("Admin", "AuditTrail"))
        {
            if (mnuTDS.FindItem("mnuAdministration/mnuAudit") != null)
            {
                mnuTDS.FindItem("mnuAdministration").ChildItems.Remove(mnuTDS.FindItem("mnuAdministration/mnuAudit"));
            }
        }
        // The Form 16A entry hangs under an intermediate mnuForm16AF26 node, not a quarter, so the
        // parent used is mnuForm26Q/mnuForm16AF26.
        if (!CheckAccessForControl("F26Q", "Form16A"))
        {
            ///Form16A
            if (mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4_26Q4_1") != null)
            {
                mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26").ChildItems.Remove(mnuTDS.FindItem("mnuForm26Q/mnuForm16AF26/mnuDedDetailsF26Q4_26Q4_1"));
            }
        }
        // For 27Q the intermediate value is also mnuForm16AF26, now under mnuForm27Q, and the item
        // value is mnuDedDetailsF26Q4_27Q4_1; the strings must match the markup exactly for the
        // guard to find it.
        if (!CheckAccessForControl("F27Q", "Form16A"))
        {
            if (mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4_27Q4_1") != null)
            {
                mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26").ChildItems.Remove(mnuTDS.FindItem("mnuForm27Q/mnuForm16AF26/mnuDedDetailsF26Q4_27Q4_1"));
            }
        }
        // The deductor entry is another Masters child removed on its own key.
        if (!CheckAccessForControl("Masters", "Deductor"))
        {
            /// Deductor
            if (mnuTDS.FindItem("mnuMasters/mnuDeductor") != null)
            {
                mnuTDS.FindItem("mnuMasters").ChildItems.Remove(mnuTDS.FindItem("mnuMasters/mnuDeductor"));
            }
        }
        // This check depends on the licence, not the role: Features is indexed by the financial
        // year held in the session and AccessControls by the eTutorials flag; a false flag removes
        // the e-tutorials child from the tax-related root.
        if((Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.eTutorials] == false))
        {
            // The if has no braces, so only the next statement is conditional; the child-path
            // guard again ensures the parent lookup is non-null.
            if (mnuTDS.FindItem("mnuTaxRelated/mnuETutorials") != null)
                mnuTDS.FindItem("mnuTaxRelated").ChildItems.Remove(mnuTDS.FindItem("mnuTaxRelated/mnuETutorials"));
        }
        // When the ESignature flag for the session's year is true, the whole tools root is
        // removed, whatever the Tools role check above decided.
        if((Jalsano.ApplicationHelper.Current.License.Features[SessionHelper.Current.FinancialYear].AccessControls[Jalsano.WebLicense.Access.ESignature] == true))
        {
            // If the role check already removed mnuTool, this lookup returns null and nothing
            // happens.
            if (mnuTDS.FindItem("mnuTool") != null)
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuTool"));
        }
        // AppSettings yields null for an absent key; that case falls to the else branch, which
        // also removes the grievance menu, so it survives only when the key exists and equals "1".
        if (System.Configuration.ConfigurationManager.AppSettings["CorrectionRequest"] != null)
        {
            string correctionhelper = System.Configuration.ConfigurationManager.AppSettings["CorrectionRequest"];
            // This is an exact ordinal string comparison: "1" keeps the menu, while "0", "true",
            // an empty value or " 1" with a space all remove it.
            if (correctionhelper != "1")
            {
                // parentMenu holds the found root, though the removal below searches the tree
                // again rather than passing this reference.
                MenuItem parentMenu = mnuTDS.FindItem("mnuGrievanceAddressal");
                if (parentMenu != null)
                {
                    mnuTDS.Items.Remove(mnuTDS.FindItem("mnuGrievanceAddressal"));
                }
            }
        }
        else
        {
            // A missing CorrectionRequest key is treated like any value other than "1" and removes
            // the grievance root.
            if (mnuTDS.FindItem("mnuGrievanceAddressal") != null)
            {
                mnuTDS.Items.Remove(mnuTDS.FindItem("mnuGrievanceAddressal"));
            }
        }
    }
}
