// STAND-IN: this is not the maker's Jalsano.WebLicense component, which is not to be had here.
// It holds only what the master page calls: the licence, its features per financial year, its
// financial years and its trial. A new License grants nothing and is no trial, so the licence the
// running program holds always refuses; only a caller's own code (a test) can set a grant.
using System;
using System.Collections.Generic;

namespace Jalsano.WebLicense
{
    /// <summary>The features a licence can grant (the names the application asks for).</summary>
    public enum Access
    {
        ALLOW_FORM3A, ALVIREL, AddLocationCode, AdminSettings, AdvanceChalan, AdvanceTDSSch,
        AlLOW_BirthForm, AlLOW_ByLocation, AlLOW_Form27Q, AlLOW_TLC, AlLOW_TOKEN, AlLOW_ZORO,
        AuditLogReport, AuditView, BELLARA, BackUp, Banker, BankerMenu, BatchUpdate, BranchExport,
        BranchImport, BranchUser, BulkChallanDetails, BulkDelete, CINDID, CSIUPLOAD, CalmeraBank,
        ChallanDetail, ChallanLinking, ClearBulkChNoGH, CloseBrowser, ConsolidatedReturn, Corporate,
        CorporateBank, CorrType, CustomExport, CustomExport020, DFF_NRD15GH, DRAROVIO, DataCorrection,
        EPMS24Q, EPMS26Q, EPMS27FORM15GH, EPMS27Q, EReturnF15GH, EReturnF15HH, EReturnF15NRI, ESignature,
        EnableAudit, Enterprise, ExportData, ExportDedTax, F16A, F16B, F26Q4_26Q4_1, FTRACES, FVUImport,
        FVU_Deactivation, Import, ImportData, ImportTAN, IncomeBreakup, Insert, KB, LicenceToRole,
        MISATRABank, MIVAREX, MelbeRia, MelbeRiaMenus, MelriNix, MitavexReport, NRI15GH, NormalDeduction,
        OPDeductionDetails, ObleriaEres, RALNELIABank, REVISEDFORM15GH, RRR, ReadTan,
        Remove_Remittance_Challan, RestoreData, ReturnPreparation, STAFFOPCBI, SYNORO, Standard, Support,
        Suppp, Suppp2, Suppp3, TDSDataImport, TDSRate, TINOffline, TMB, TRACES, TRACESDirect, Tan,
        TextImport, UBI, UDA, UDP, UserManagement, ZENVIVOBank, chhatisgarh, eTutorials,
    }

    /// <summary>The financial years a licence can cover.</summary>
    public enum FinYear
    {
        Fy2009 = 2009, Fy2010, Fy2011, Fy2012, Fy2013, Fy2014, Fy2015, Fy2016, Fy2017, Fy2018, Fy2019, Fy2020, Fy2021
    }

    /// <summary>The licence of an installation.</summary>
    public class License
    {
        public License()
        {
            Features = new LicenseFeatures();
            FinYears = new Grants<FinYear>();
        }

        /// <summary>The features granted for each financial year.</summary>
        public LicenseFeatures Features { get; private set; }

        /// <summary>The financial years the licence covers.</summary>
        public Grants<FinYear> FinYears { get; private set; }

        public bool IsTrial { get; set; }

        /// <summary>The last day of a trial licence.</summary>
        public DateTime DateLimit { get; set; }
    }

    /// <summary>The features of a licence, one set for each financial year.</summary>
    public class LicenseFeatures
    {
        private readonly Dictionary<FinYear, LicenseFeature> years = new Dictionary<FinYear, LicenseFeature>();

        public LicenseFeature this[FinYear year]
        {
            get
            {
                lock (years)
                {
                    LicenseFeature feature;
                    if (!years.TryGetValue(year, out feature))
                        years[year] = feature = new LicenseFeature();
                    return feature;
                }
            }
        }
    }

    /// <summary>The features of one financial year.</summary>
    public class LicenseFeature
    {
        public LicenseFeature()
        {
            AccessControls = new Grants<Access>();
        }

        public Grants<Access> AccessControls { get; private set; }
    }

    /// <summary>What a licence grants: every key is refused until it is set.</summary>
    public class Grants<TKey>
    {
        private readonly HashSet<TKey> granted = new HashSet<TKey>();

        public bool this[TKey key]
        {
            get { lock (granted) return granted.Contains(key); }
            set { lock (granted) { if (value) granted.Add(key); else granted.Remove(key); } }
        }
    }
}
