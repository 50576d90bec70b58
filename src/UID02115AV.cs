/*
 * Builds and renders a server-side web form for the FORWTBM columns FORW_CODE, FORW_NAME01,
 * FORW_ADR01 to FORW_ADR04, REGN_CODE, FORW_CONT, FORW_FAX and FORW_TEL, together with a paged
 * query grid and a quick-find lookup. OnInit must run before Render: it reads request status
 * values, opens one StreamContext that every helper shares, lays out the fixed text boxes and any
 * custom-defined fields from ZZCDF, adds security and audit captions when the logon user has the
 * access right, and hands all of it to a Window. setValue copies the text boxes into the
 * UID02115AE entity, and getValue copies the entity back into the controls and the panel store.
 * Render builds the toolbars, writes the view status and stage back into the status data, applies
 * the quick-find filter to the grid and has the Window write the HTML.
 */
using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Dot.StreamObject;

namespace Ixlelin.UserPanel
{
    public class UID02115AV
    {

        #region - All Global Objects -

        /// <summary>
        /// Trace tag passed to every ZZTrace call in this class, so log lines from this form can be
        /// told apart.
        /// </summary>
        private const string ZFILE_NAME = "UID02115AV";
        /// <summary>
        /// Edition code handed to the grid panel as ZZMUKI_EDITION in OnInit.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        /// <summary>
        /// Form that holds every field control; created in OnInit and added to oWindow there, so it
        /// is null until OnInit runs.
        /// </summary>
        private XForm oXForm;

        // Help Requestor
        private StreamContext Trans;
        /// <summary>
        /// Public so a host can read it; Render passes this same list reference to the window as
        /// its Exceptions.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        //Local Variable
        private string _ATVT_CODE = "";
        /// <summary>
        /// Key used for caption lookups, permission checks, toolbar and grid setup; OnInit sets it
        /// again to the same value before any use.
        /// </summary>
        private string UID_CODE = "UID02115A";
        private string _DbName = "";
        /// <summary>
        /// Default data status for the DATA_STATUS_CODE property; Render passes the entity's
        /// DATA_STATUS_CODE to the toolbars instead.
        /// </summary>
        private string _DATA_STATUS_CODE = "NONE";

        /// <summary>
        /// Replaced in OnInit by the panels built by dbTab, so this initial instance is only what
        /// getValue or Render see if OnInit never ran.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Request status store; its OnInit must run before any of its keys are read, and Render
        /// writes the view codes back into it.
        /// </summary>
        private XStatus _STATUS_DATA = new XStatus();
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        /// <summary>
        /// Window that collects panels, lookup, form, grid and toolbar, and writes the final HTML
        /// in Render.
        /// </summary>
        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        /// <summary>
        /// The caption fields below are only placed on the form when the access check in OnInit
        /// passes, but getValue fills their Text either way.
        /// </summary>
        private WebCaption objFORWTBM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objFORWTBM_UZADD_DATE = new WebCaption();
        private WebCaption objFORWTBM_UZADD_USER = new WebCaption();
        private WebCaption objFORWTBM_UZCHG_DATE = new WebCaption();
        private WebCaption objFORWTBM_UZCHG_USER = new WebCaption();
        private WebCaption objFORWTBM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objFORWTBM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden box placed on the form in OnInit whether or not the access check passes.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
        private WebCaption objFORWTBM_XUID_CODE = new WebCaption();
        /// <summary>
        /// Collects every control made from a custom-field row in OnInit, in the order ZZCDF
        /// returned the rows.
        /// </summary>
        private List<AComponent> _ZZCDFElect = new List<AComponent>();
        private string _LOGON_LANG = "";
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();

        #endregion

        #region - UI Entity -

        /// <summary>
        /// Entity that setValue fills from the text boxes and getValue reads back; the Entity
        /// property lets a caller swap it out.
        /// </summary>
        private UID02115AE _UID02115AEntity = new UID02115AE();
        private WebTextBox objFORWTBM_FORW_CODE = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_NAME01 = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_ADR01 = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_ADR02 = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_ADR03 = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_ADR04 = new WebTextBox();
        private WebTextBox objFORWTBM_REGN_CODE = new WebTextBox();
        /// <summary>
        /// Browser attached to the REGN_CODE box in OnInit; it is configured with the REGN_CODE
        /// fetch code and the REGNCDM.REGN_CODE field.
        /// </summary>
        private WebBrowser objFORWTBM_REGN_CODEBrw = new WebBrowser();
        private WebTextBox objFORWTBM_FORW_CONT = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_FAX = new WebTextBox();
        private WebTextBox objFORWTBM_FORW_TEL = new WebTextBox();

        public UID02115AV()
        {

        }

        /// <summary>
        /// Copies the text box contents into the entity, each run through _Convert.ToString.
        /// </summary>
        public void setValue()
        {

            _UID02115AEntity.FORW_CODE = _Convert.ToString(objFORWTBM_FORW_CODE.Text);
            // Only when the IsPostBack status is empty does a non-empty lnk_FORWTBM_FORW_CODE
            // request value override the code typed in the box; on a postback, or when that value
            // is empty, the box text is kept.
            if (_STATUS_DATA["IsPostBack"] == "")
            {
                if (ZZGeneral.XRequest("lnk_FORWTBM_FORW_CODE") != "")
                {
                    _UID02115AEntity.FORW_CODE = ZZGeneral.XRequest("lnk_FORWTBM_FORW_CODE");
                }
            }
            _UID02115AEntity.FORW_NAME01 = _Convert.ToString(objFORWTBM_FORW_NAME01.Text);
            _UID02115AEntity.FORW_ADR01 = _Convert.ToString(objFORWTBM_FORW_ADR01.Text);
            _UID02115AEntity.FORW_ADR02 = _Convert.ToString(objFORWTBM_FORW_ADR02.Text);
            _UID02115AEntity.FORW_ADR03 = _Convert.ToString(objFORWTBM_FORW_ADR03.Text);
            _UID02115AEntity.FORW_ADR04 = _Convert.ToString(objFORWTBM_FORW_ADR04.Text);
            _UID02115AEntity.REGN_CODE = _Convert.ToString(objFORWTBM_REGN_CODE.Text);
            _UID02115AEntity.FORW_CONT = _Convert.ToString(objFORWTBM_FORW_CONT.Text);
            _UID02115AEntity.FORW_FAX = _Convert.ToString(objFORWTBM_FORW_FAX.Text);
            _UID02115AEntity.FORW_TEL = _Convert.ToString(objFORWTBM_FORW_TEL.Text);
        }


        /// <summary>
        /// Reverse of setValue: pushes entity values into the controls so the next Render shows
        /// them.
        /// </summary>
        public void getValue()
        {

            // Also stores the code in the panel store under form UID02115A and key XFORW_CODE,
            // apart from filling the code text box.
            objWebPanels["UID02115A", "XFORW_CODE"] = _Convert.ToString(_UID02115AEntity.FORW_CODE);

            objFORWTBM_FORW_CODE.Text = _Convert.ToString(_UID02115AEntity.FORW_CODE);

            objFORWTBM_FORW_NAME01.Text = _Convert.ToString(_UID02115AEntity.FORW_NAME01);
            objFORWTBM_FORW_ADR01.Text = _Convert.ToString(_UID02115AEntity.FORW_ADR01);
            objFORWTBM_FORW_ADR02.Text = _Convert.ToString(_UID02115AEntity.FORW_ADR02);
            objFORWTBM_FORW_ADR03.Text = _Convert.ToString(_UID02115AEntity.FORW_ADR03);
            objFORWTBM_FORW_ADR04.Text = _Convert.ToString(_UID02115AEntity.FORW_ADR04);
            objFORWTBM_REGN_CODE.Text = _Convert.ToString(_UID02115AEntity.REGN_CODE);
            objFORWTBM_FORW_CONT.Text = _Convert.ToString(_UID02115AEntity.FORW_CONT);
            objFORWTBM_FORW_FAX.Text = _Convert.ToString(_UID02115AEntity.FORW_FAX);
            objFORWTBM_FORW_TEL.Text = _Convert.ToString(_UID02115AEntity.FORW_TEL);
			// Security and audit values go straight from the entity into the captions without
			// _Convert; USECURITY_RIGHT is turned to text with ToString.
			objFORWTBM_USECURITY_CODE1.Text = _UID02115AEntity.USECURITY_CODE1;
			objFORWTBM_USECURITY_CODE2.Text = _UID02115AEntity.USECURITY_CODE2;
			objFORWTBM_USECURITY_CODE3.Text = _UID02115AEntity.USECURITY_CODE3;
			objFORWTBM_USECURITY_CODE4.Text = _UID02115AEntity.USECURITY_CODE4;
			objFORWTBM_USECURITY_CODE5.Text = _UID02115AEntity.USECURITY_CODE5;
			objFORWTBM_USECURITY_CODE6.Text = _UID02115AEntity.USECURITY_CODE6;
			objFORWTBM_USECURITY_RIGHT.Text = _UID02115AEntity.USECURITY_RIGHT.ToString();
			objFORWTBM_UZADD_DATE.Text = _UID02115AEntity.UZADD_DATE;
			objFORWTBM_UZADD_USER.Text = _UID02115AEntity.UZADD_USER;
			objFORWTBM_UZCHG_DATE.Text = _UID02115AEntity.UZCHG_DATE;
			objFORWTBM_UZCHG_USER.Text = _UID02115AEntity.UZCHG_USER;

        }


        /// <summary>
        /// Sets up everything Render needs: the shared StreamContext, captions, panels, lookup,
        /// form fields and grid; the steps depend on one another, so their order matters.
        /// </summary>
        public void OnInit(HttpContext objHttpContext)
        {

            #region - Client Components -

            // Registers the screen and its query code in the status store right after the store
            // reads the request context, before the status values are read out below.
            UID_CODE = "UID02115A";
            DbName = ZZGeneral.DbName();
            _STATUS_DATA.OnInit(objHttpContext);
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02115A";
            // These properties are loaded from the status store here; Render later writes the two
            // view codes back into it.
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];

            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];

            //Basic
            Trans = new StreamContext(DbName);
            // Trans is opened on DbName, so DbName has to be set first; the same Trans is then
            // handed to the converter, permissions, panels, window, settings, lookup, options,
            // dependencies, custom fields and grid.
            ZZTrace.Debug(ZFILE_NAME, "...123456...---" + ZZLiveBlock);
            XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
            objXLiveManagement.DbName = DbName;
            // The logon ID always comes from the live block; the language comes from it only when
            // the status store had no LOGON_LANG.
            ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
            if (LOGON_LANG == "")
            {
                LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
            }
            // The converter gets the live block and Trans here, before setValue or getValue use
            // it.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;
            // A fresh caption loader is made and pointed at the database; LoadCaption below runs
            // before the first Caption call, which comes when the lookup options are built.
            _Captions = new ZZCaptions();
            _Captions.DbName = DbName;
            _DocsPermission.Trans = Trans;
            // dbTab builds the panel set for this screen, which replaces objWebPanels and is added
            // to the window.
            dbTab objdbTab = new dbTab();
            objdbTab.UID_CODE = UID_CODE;
            objdbTab.Trans = Trans;
            objdbTab.Create();
            objWebPanels = objdbTab.Panels;
            oWindow.AddPanels(objWebPanels);
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;
            //XWindow
            ZZSetting objZZSetting = new ZZSetting();
            objZZSetting.Trans = Trans;
            _Captions.LoadCaption();
            // Drop-down of quick-find columns; it starts with VIEW status.
            _WebOption.Name = "Txt_Quick_Field";
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // When the flag holds, an any-column entry is added first and both STATUS_CODE and
            // VIEW_STAGEU_CODE become HIDDEN, replacing the VIEW status set just above.
            if (objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN", "YES"))
            {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE, "lbl_ZZLOOKUP_ANY_COLUMN"));
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            }
            // One option per fixed column, keyed by table.column; Render builds the same ten names
            // into its any-column list.
            _WebOption.Add("FORWTBM.FORW_CODE", _Captions.Caption(UID_CODE, "lbl_FORW_CODE"));
            _WebOption.Add("FORWTBM.FORW_NAME01", _Captions.Caption(UID_CODE, "lbl_FORW_NAME01"));
            _WebOption.Add("FORWTBM.FORW_ADR01", _Captions.Caption(UID_CODE, "lbl_FORW_ADR01"));
            _WebOption.Add("FORWTBM.FORW_ADR02", _Captions.Caption(UID_CODE, "lbl_FORW_ADR02"));
            _WebOption.Add("FORWTBM.FORW_ADR03", _Captions.Caption(UID_CODE, "lbl_FORW_ADR03"));
            _WebOption.Add("FORWTBM.FORW_ADR04", _Captions.Caption(UID_CODE, "lbl_FORW_ADR04"));
            _WebOption.Add("FORWTBM.REGN_CODE", _Captions.Caption(UID_CODE, "lbl_REGN_CODE"));
            _WebOption.Add("FORWTBM.FORW_CONT", _Captions.Caption(UID_CODE, "lbl_FORW_CONT"));
            _WebOption.Add("FORWTBM.FORW_FAX", _Captions.Caption(UID_CODE, "lbl_FORW_FAX"));
            _WebOption.Add("FORWTBM.FORW_TEL", _Captions.Caption(UID_CODE, "lbl_FORW_TEL"));
            // The lookup gets fetch code QDD02115A and the option list above, and is added to the
            // window.
            _WebLookup.UGET_CODE = "QDD02115A";
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);
            // XOption
            XOption oXOption = new XOption();
            oXOption.UID_CODE = UID_CODE;
            oXOption.Trans = Trans;
            // XDepend
            XDepend objXDepend = new XDepend();
            objXDepend.UID_CODE = UID_CODE;
            objXDepend.Trans = Trans;
            // CDF
            ZZCDF objZZCDF = new ZZCDF();
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;


            // XForm 
            oXForm = new XForm();
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            //Core
            objFORWTBM_FORW_CODE.Name = "Txt_FORWTBM_FORW_CODE";
            objFORWTBM_FORW_CODE.OnBlurEvents = "";
            // FORW_CODE is the only fixed field limited to ADDNEW status; the others list
            // ADDNEW,UPDATE. It is compulsory and allows 8 characters.
            objFORWTBM_FORW_CODE.Length = 8;
            objFORWTBM_FORW_CODE.Height = 0;
            objFORWTBM_FORW_CODE.Decimal_Point = 0;
            objFORWTBM_FORW_CODE.STATUS_CODE = "ADDNEW";
            objFORWTBM_FORW_CODE.Compulsory = true;
            objFORWTBM_FORW_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_CODE");
            objFORWTBM_FORW_CODE.COLSPAN = 1;
            objFORWTBM_FORW_CODE.ROWSPAN = 1;
            // Index values rise from 102000 to 115000 in the order the fields are added; custom
            // fields take their Index from ORDINAL and the hidden directory box uses 102002.
            objFORWTBM_FORW_CODE.Index = 102000;
            objFORWTBM_FORW_CODE.NEW_LINE = true;
            objFORWTBM_FORW_CODE.NEW_CELL = true;
            objFORWTBM_FORW_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_CODE);
            objFORWTBM_FORW_NAME01.Name = "Txt_FORWTBM_FORW_NAME01";
            objFORWTBM_FORW_NAME01.OnBlurEvents = "";
            // NAME01 is compulsory like the code; the four address lines, contact, fax and
            // telephone below are optional.
            objFORWTBM_FORW_NAME01.Length = 40;
            objFORWTBM_FORW_NAME01.Height = 0;
            objFORWTBM_FORW_NAME01.Decimal_Point = 0;
            objFORWTBM_FORW_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_NAME01.Compulsory = true;
            objFORWTBM_FORW_NAME01.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_NAME01");
            objFORWTBM_FORW_NAME01.COLSPAN = 1;
            objFORWTBM_FORW_NAME01.ROWSPAN = 1;
            objFORWTBM_FORW_NAME01.Index = 103000;
            objFORWTBM_FORW_NAME01.NEW_LINE = true;
            objFORWTBM_FORW_NAME01.NEW_CELL = true;
            objFORWTBM_FORW_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_NAME01);
            objFORWTBM_FORW_ADR01.Name = "Txt_FORWTBM_FORW_ADR01";
            objFORWTBM_FORW_ADR01.OnBlurEvents = "";
            objFORWTBM_FORW_ADR01.Length = 40;
            objFORWTBM_FORW_ADR01.Height = 0;
            objFORWTBM_FORW_ADR01.Decimal_Point = 0;
            objFORWTBM_FORW_ADR01.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_ADR01.Compulsory = false;
            objFORWTBM_FORW_ADR01.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_ADR01");
            objFORWTBM_FORW_ADR01.COLSPAN = 1;
            objFORWTBM_FORW_ADR01.ROWSPAN = 1;
            objFORWTBM_FORW_ADR01.Index = 107000;
            objFORWTBM_FORW_ADR01.NEW_LINE = true;
            objFORWTBM_FORW_ADR01.NEW_CELL = true;
            objFORWTBM_FORW_ADR01.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_ADR01);
            objFORWTBM_FORW_ADR02.Name = "Txt_FORWTBM_FORW_ADR02";
            objFORWTBM_FORW_ADR02.OnBlurEvents = "";
            objFORWTBM_FORW_ADR02.Length = 40;
            objFORWTBM_FORW_ADR02.Height = 0;
            objFORWTBM_FORW_ADR02.Decimal_Point = 0;
            objFORWTBM_FORW_ADR02.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_ADR02.Compulsory = false;
            objFORWTBM_FORW_ADR02.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_ADR02");
            objFORWTBM_FORW_ADR02.COLSPAN = 1;
            objFORWTBM_FORW_ADR02.ROWSPAN = 1;
            objFORWTBM_FORW_ADR02.Index = 108000;
            objFORWTBM_FORW_ADR02.NEW_LINE = true;
            objFORWTBM_FORW_ADR02.NEW_CELL = true;
            objFORWTBM_FORW_ADR02.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_ADR02);
            objFORWTBM_FORW_ADR03.Name = "Txt_FORWTBM_FORW_ADR03";
            objFORWTBM_FORW_ADR03.OnBlurEvents = "";
            objFORWTBM_FORW_ADR03.Length = 40;
            objFORWTBM_FORW_ADR03.Height = 0;
            objFORWTBM_FORW_ADR03.Decimal_Point = 0;
            objFORWTBM_FORW_ADR03.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_ADR03.Compulsory = false;
            objFORWTBM_FORW_ADR03.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_ADR03");
            objFORWTBM_FORW_ADR03.COLSPAN = 1;
            objFORWTBM_FORW_ADR03.ROWSPAN = 1;
            objFORWTBM_FORW_ADR03.Index = 109000;
            objFORWTBM_FORW_ADR03.NEW_LINE = true;
            objFORWTBM_FORW_ADR03.NEW_CELL = true;
            objFORWTBM_FORW_ADR03.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_ADR03);
            objFORWTBM_FORW_ADR04.Name = "Txt_FORWTBM_FORW_ADR04";
            objFORWTBM_FORW_ADR04.OnBlurEvents = "";
            objFORWTBM_FORW_ADR04.Length = 40;
            objFORWTBM_FORW_ADR04.Height = 0;
            objFORWTBM_FORW_ADR04.Decimal_Point = 0;
            objFORWTBM_FORW_ADR04.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_ADR04.Compulsory = false;
            objFORWTBM_FORW_ADR04.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_ADR04");
            objFORWTBM_FORW_ADR04.COLSPAN = 1;
            objFORWTBM_FORW_ADR04.ROWSPAN = 1;
            objFORWTBM_FORW_ADR04.Index = 110000;
            objFORWTBM_FORW_ADR04.NEW_LINE = true;
            objFORWTBM_FORW_ADR04.NEW_CELL = true;
            objFORWTBM_FORW_ADR04.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_ADR04);
            objFORWTBM_REGN_CODE.Name = "Txt_FORWTBM_REGN_CODE";
            objFORWTBM_REGN_CODE.OnBlurEvents = "";
            // REGN_CODE allows 8 characters, like FORW_CODE; names and address lines allow 40, and
            // contact, fax and telephone allow 20.
            objFORWTBM_REGN_CODE.Length = 8;
            objFORWTBM_REGN_CODE.Height = 0;
            objFORWTBM_REGN_CODE.Decimal_Point = 0;
            objFORWTBM_REGN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_REGN_CODE.Compulsory = false;
            objFORWTBM_REGN_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_REGN_CODE");
            objFORWTBM_REGN_CODE.COLSPAN = 1;
            objFORWTBM_REGN_CODE.ROWSPAN = 1;
            objFORWTBM_REGN_CODE.Index = 111000;
            objFORWTBM_REGN_CODE.NEW_LINE = true;
            objFORWTBM_REGN_CODE.NEW_CELL = true;
            objFORWTBM_REGN_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_REGN_CODE);
            // These lines run after the box was added to the form. The RefreshData blur script
            // replaces the empty OnBlurEvents set above, so moving that earlier assignment below
            // this one would remove the script.
            objFORWTBM_REGN_CODE.Browser = objFORWTBM_REGN_CODEBrw;
            objFORWTBM_REGN_CODEBrw.UGET_CODE = "REGN_CODE";
            objFORWTBM_REGN_CODEBrw.Data_Viewer = "";
            objFORWTBM_REGN_CODEBrw.ACTIVE_FIELD = "REGNCDM.REGN_CODE";
            objFORWTBM_REGN_CODE.OnBlurEvents="RefreshData('REGN_CODE','XREF','Txt_FORWTBM_REGN_CODE');";
            objFORWTBM_REGN_CODE.UGET_CODE="REGN_CODE";
            objFORWTBM_FORW_CONT.Name = "Txt_FORWTBM_FORW_CONT";
            objFORWTBM_FORW_CONT.OnBlurEvents = "";
            objFORWTBM_FORW_CONT.Length = 20;
            objFORWTBM_FORW_CONT.Height = 0;
            objFORWTBM_FORW_CONT.Decimal_Point = 0;
            objFORWTBM_FORW_CONT.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_CONT.Compulsory = false;
            objFORWTBM_FORW_CONT.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_CONT");
            objFORWTBM_FORW_CONT.COLSPAN = 1;
            objFORWTBM_FORW_CONT.ROWSPAN = 1;
            objFORWTBM_FORW_CONT.Index = 113000;
            objFORWTBM_FORW_CONT.NEW_LINE = true;
            objFORWTBM_FORW_CONT.NEW_CELL = true;
            objFORWTBM_FORW_CONT.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_CONT);
            objFORWTBM_FORW_FAX.Name = "Txt_FORWTBM_FORW_FAX";
            objFORWTBM_FORW_FAX.OnBlurEvents = "";
            objFORWTBM_FORW_FAX.Length = 20;
            objFORWTBM_FORW_FAX.Height = 0;
            objFORWTBM_FORW_FAX.Decimal_Point = 0;
            objFORWTBM_FORW_FAX.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_FAX.Compulsory = false;
            objFORWTBM_FORW_FAX.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_FAX");
            objFORWTBM_FORW_FAX.COLSPAN = 1;
            objFORWTBM_FORW_FAX.ROWSPAN = 1;
            objFORWTBM_FORW_FAX.Index = 114000;
            objFORWTBM_FORW_FAX.NEW_LINE = true;
            objFORWTBM_FORW_FAX.NEW_CELL = true;
            objFORWTBM_FORW_FAX.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_FAX);
            objFORWTBM_FORW_TEL.Name = "Txt_FORWTBM_FORW_TEL";
            objFORWTBM_FORW_TEL.OnBlurEvents = "";
            objFORWTBM_FORW_TEL.Length = 20;
            objFORWTBM_FORW_TEL.Height = 0;
            objFORWTBM_FORW_TEL.Decimal_Point = 0;
            objFORWTBM_FORW_TEL.STATUS_CODE = "ADDNEW,UPDATE";
            objFORWTBM_FORW_TEL.Compulsory = false;
            objFORWTBM_FORW_TEL.Caption = _Captions.Caption(UID_CODE,"lbl_FORW_TEL");
            objFORWTBM_FORW_TEL.COLSPAN = 1;
            objFORWTBM_FORW_TEL.ROWSPAN = 1;
            objFORWTBM_FORW_TEL.Index = 115000;
            objFORWTBM_FORW_TEL.NEW_LINE = true;
            objFORWTBM_FORW_TEL.NEW_CELL = true;
            objFORWTBM_FORW_TEL.LINE_REVEAL = false;
            oXForm.AddObject(objFORWTBM_FORW_TEL);
            // Each row returned by ZZCDF becomes one extra control on the form.
            objZZCDF.Process();
            foreach(VContexts Context in objZZCDF.ZZCDFS)
            {
                AComponent objWebControl;
                // Control type by CDF_TP_CODE: D gives a date box, L a check box, N a float box,
                // and any other value, including empty, a text box.
                if(Context.getValue("CDF_TP_CODE")=="D")
                {
                    objWebControl = new WebDateBox();
                }
                else if(Context.getValue("CDF_TP_CODE")=="L")
                {
                    objWebControl = new WebCheckBox();
                }
                else if(Context.getValue("CDF_TP_CODE")=="N")
                {
                    objWebControl = new WebFloatBox();
                }
                else
                {
                    objWebControl = new WebTextBox(); 
                }
                // Name is Txt_CDF_ followed by the row's CDF_CODE, so a code of AB1 gives
                // Txt_CDF_AB1; two rows with the same code would give two controls with the same
                // name.
                objWebControl.Name ="Txt_CDF_"+Context.getValue("CDF_CODE");
                objWebControl.Length=Context.getInteger("CDF_LENGTH"); 
                // Custom controls use Height 1 where the fixed fields use 0; length, decimal
                // places and status come from the row.
                objWebControl.Height=1;
                objWebControl.Decimal_Point=Context.getInteger("DECIMAL_POINT");
                objWebControl.STATUS_CODE=Context.getValue("STATUS_CODE");
                // A row with COLUMN_NULLABLE true gives an optional control, and false gives a
                // compulsory one.
                objWebControl.Compulsory=!(Context.getBoolean("COLUMN_NULLABLE"));
                // Caption comes from the caption table when LABEL_ID is set, otherwise from the
                // row's CDF_NAME01 text as given.
                if(Context.getValue("LABEL_ID")!="")
                {
                    objWebControl.Caption=_Captions.Caption(UID_CODE,Context.getValue("LABEL_ID"));
                }
                else
                {
                    objWebControl.Caption=Context.getValue("CDF_NAME01");
                }
                objWebControl.COLSPAN=1;
                objWebControl.ROWSPAN=1;
                objWebControl.Index=Context.getInteger("ORDINAL");
                objWebControl.NEW_LINE=true;
                objWebControl.NEW_CELL=true;
                objWebControl.LINE_REVEAL=false;                
                // Each control goes both into _ZZCDFElect and onto the form.
                _ZZCDFElect.Add(objWebControl);
                oXForm.AddObject(objWebControl);
            }
            // The security and audit captions are attached only when the logon user passes the
            // SECURITY_CODE access check for this screen, and then through AuthObject rather than
            // AddObject.
            if (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                // NEW_LINE is set on the odd-numbered code only, so codes 1 and 2, 3 and 4, 5 and
                // 6 are each given one line.
                objFORWTBM_USECURITY_CODE1.NEW_LINE=true;
                objFORWTBM_USECURITY_CODE1.Name="Txt_FORWTBM_USECURITY_CODE1";
                objFORWTBM_USECURITY_CODE1.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
                oXForm.AuthObject(objFORWTBM_USECURITY_CODE1);
				objFORWTBM_USECURITY_CODE2.Name="Txt_FORWTBM_USECURITY_CODE2";
				objFORWTBM_USECURITY_CODE2.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
				oXForm.AuthObject(objFORWTBM_USECURITY_CODE2);
                objFORWTBM_USECURITY_CODE3.NEW_LINE=true;
                objFORWTBM_USECURITY_CODE3.Name="Txt_FORWTBM_USECURITY_CODE3";
                objFORWTBM_USECURITY_CODE3.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
                oXForm.AuthObject(objFORWTBM_USECURITY_CODE3);
                objFORWTBM_USECURITY_CODE4.Name="Txt_FORWTBM_USECURITY_CODE4";
                objFORWTBM_USECURITY_CODE4.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
                oXForm.AuthObject(objFORWTBM_USECURITY_CODE4);
                objFORWTBM_USECURITY_CODE5.NEW_LINE=true;
                objFORWTBM_USECURITY_CODE5.Name="Txt_FORWTBM_USECURITY_CODE5";
                objFORWTBM_USECURITY_CODE5.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
                oXForm.AuthObject(objFORWTBM_USECURITY_CODE5);
                objFORWTBM_USECURITY_CODE6.Name="Txt_FORWTBM_USECURITY_CODE6";
                objFORWTBM_USECURITY_CODE6.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
                oXForm.AuthObject(objFORWTBM_USECURITY_CODE6);
                objFORWTBM_USECURITY_RIGHT.NEW_LINE=true;
                objFORWTBM_USECURITY_RIGHT.Name="Txt_FORWTBM_USECURITY_RIGHT";
                objFORWTBM_USECURITY_RIGHT.Caption=_Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objFORWTBM_USECURITY_RIGHT);
                // NEW_LINE false on the stage caption keeps it beside USECURITY_RIGHT; its text is
                // filled in Render from ZZVIEW_STAGEU_CODE.
                objFORWTBM_USTAGE_CODE.NEW_LINE=false;
                objFORWTBM_USTAGE_CODE.Name="Txt_FORWTBM_USTAGE_CODE";
                objFORWTBM_USTAGE_CODE.Caption=_Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
                oXForm.AuthObject(objFORWTBM_USTAGE_CODE);
                objFORWTBM_UZADD_DATE.NEW_LINE=true;
                objFORWTBM_UZADD_DATE.Name="Txt_FORWTBM_UZADD_DATE";
                objFORWTBM_UZADD_DATE.Caption=_Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
                oXForm.AuthObject(objFORWTBM_UZADD_DATE);
                objFORWTBM_UZADD_USER.Name="Txt_FORWTBM_UZADD_USER";
                objFORWTBM_UZADD_USER.Caption=_Captions.Caption(UID_CODE,"lbl_UZADD_USER");
                oXForm.AuthObject(objFORWTBM_UZADD_USER);
                objFORWTBM_UZCHG_DATE.NEW_LINE=true;
                objFORWTBM_UZCHG_DATE.Name="Txt_FORWTBM_UZCHG_DATE";
                objFORWTBM_UZCHG_DATE.Caption=_Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
                oXForm.AuthObject(objFORWTBM_UZCHG_DATE);
                objFORWTBM_UZCHG_USER.Name="Txt_FORWTBM_UZCHG_USER";
                objFORWTBM_UZCHG_USER.Caption=_Captions.Caption(UID_CODE,"lbl_UZCHG_USER");
                oXForm.AuthObject(objFORWTBM_UZCHG_USER);
            }
            // The hidden directory box is added whether or not the access check passed; Index
            // 102002 lies between FORW_CODE at 102000 and NAME01 at 103000.
            objDATA_VFS_UXDIR_CODE.Name="Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption=_Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL=true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE=true;
            objDATA_VFS_UXDIR_CODE.Index=102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE="HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);
            // The screen code caption is always attached through AuthObject, and its text is set
            // here to UID_CODE rather than in getValue.
            objFORWTBM_XUID_CODE.NEW_LINE=true;
            objFORWTBM_XUID_CODE.Name="Txt_FORWTBM_XUID_CODE";
            objFORWTBM_XUID_CODE.Caption=_Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            objFORWTBM_XUID_CODE.Text=UID_CODE;
            oXForm.AuthObject(objFORWTBM_XUID_CODE);


            // Dependencies are processed only now, after every fixed, custom and authorised
            // control is on the form, and the form is added to the window after that.
            objXDepend.Process();

            oXForm.AddXDepend(objXDepend.Depends);

            oWindow.AddWebForm(oXForm);
            // XGridView
            this._WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE = "QID02115A";
            _WebCellsPanel.STATUS_CODE="VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            _WebCellsPanel.PageSize=15;
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up=true;
            // Only Query Case Visible Quick Find
            if (_WebCellsPanel.USQL_CODE!="")
                oWindow.AddWxfPanel(_WebCellsPanel);
            // The window is initialised last, after panels, lookup, form and grid have been added
            // to it.
            oWindow.DbName = DbName;
            oWindow.OnInit(objHttpContext);
            #endregion

        }

        /// <summary>
        /// Needs OnInit first, since it uses Trans, the grid, the lookup and the window built
        /// there; it ends by writing the whole page to objTextWriter.
        /// </summary>
        public void Render(HtmlTextWriter objTextWriter)
        {
            // The grid's view status and the current stage are stored in the panel store under
            // form UID02115A before the toolbars are built.
            objWebPanels.setValue("UID02115A", "view_status", _WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02115A", "stage"] = ZZVIEW_STAGEU_CODE;
            // The basic toolbar uses the entity's data status; its buttons become objWebBTNS,
            // which is added to the window further down.
            dbToolbar objdbToolbar = new dbToolbar();
            // Basic tools
            objdbToolbar.BTNS_CODE = "BASIC;";
            objdbToolbar.UID_CODE = UID_CODE;
            objdbToolbar.Trans = Trans;
            objdbToolbar.DATA_STATUS_CODE = _UID02115AEntity.DATA_STATUS_CODE;
            objdbToolbar.Process();
            objWebBTNS = objdbToolbar.XWebBTNS;
            // Self Toolbar
            ZZBTNS objZZBTNS = new ZZBTNS();
            objZZBTNS.BTNS_CODE = "UID02115A_FUNS;Basic_VFS";
            objZZBTNS.UID_CODE = UID_CODE;
            objZZBTNS.BTN_CLASS_CODE = "FUNS";
            objZZBTNS.Trans = Trans;
            objZZBTNS.DATA_STATUS_CODE = _UID02115AEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();

            if (objZZBTNS.BTNS != null)
            {

            }
            ZZBTNS objZZBTN = new ZZBTNS();
            objZZBTN.BTNS_CODE = "ADVANCE;UID02115A";
            objZZBTN.UID_CODE = UID_CODE;
            objZZBTN.BTN_CLASS_CODE = "PRINT";
            objZZBTN.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            objZZBTN.Trans = Trans;
            objZZBTN.DATA_STATUS_CODE = _UID02115AEntity.DATA_STATUS_CODE;
            objZZBTN.Process();
            if (objZZBTN.BTNS != null)
            {

            }
            oWindow.AddToolBar(objWebBTNS);
            // The stage caption set up in OnInit shows the current view stage.
            objFORWTBM_USTAGE_CODE.Text =ZZVIEW_STAGEU_CODE;
            
            // The view status and stage are written back to the status store and passed to the
            // window and grid, so both render with the same codes.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.Trans = Trans;
            _WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The grid receives the entity's PK_DATA as its pointer value.
            _WebCellsPanel.Pointer_Value = _UID02115AEntity.PK_DATA;
            if (_WebCellsPanel.USQL_CODE != "")
            {
                // A quick-find filter is added only when both the chosen option and the typed
                // lookup text are non-empty; otherwise the grid is processed unfiltered.
                if (_WebOption.Text != "" && _WebLookup.Text != "")
                {
                    // Builds the any-column list by adding ten names, each after a semicolon,
                    // giving ;FORWTBM.FORW_CODE;FORWTBM.FORW_NAME01;… up to ;FORWTBM.FORW_TEL, the
                    // same ten columns offered in OnInit.
                    string ZZLOOKUP_ANY_COLUMN = "";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_NAME01";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_ADR01";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_ADR02";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_ADR03";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_ADR04";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.REGN_CODE";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_CONT";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_FAX";
                    ZZLOOKUP_ANY_COLUMN += ";FORWTBM.FORW_TEL";
                    // Writes the chosen option text to the trace at error level.
                    ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx" + _WebOption.Text);

                    // Three cases: option text holding a semicolon is passed on as is under
                    // ZZLOOKUP_ANY_COLUMN; the exact text ZZLOOKUP_ANY_COLUMN is swapped for the
                    // ten-column list; any single column, e.g. FORWTBM.FORW_TEL with lookup 555,
                    // gives AddXWhereClause with an empty key, FORWTBM.FORW_TEL and 555.
                    if (_WebOption.Text.IndexOf(";") >= 0)
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", _WebOption.Text, _WebLookup.Text);
                    }
                    else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN")
                    {
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN", ZZLOOKUP_ANY_COLUMN, _WebLookup.Text);

                    }
                    else
                    {
                        _WebCellsPanel.AddXWhereClause("", _WebOption.Text, _WebLookup.Text);
                    }
                }
            }
            // The grid is processed only after any where clause has been added.
            _WebCellsPanel.Process();
            // The window gets the status store, the screen code, an empty template, Trans and the
            // Exceptions list before writing the page.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02115A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions = Exceptions;
            oWindow.Render(objTextWriter);
        }

        #endregion

        #region - Write Over XEntity Result -

        /// <summary>
        /// Lets a caller replace the entity before getValue or Render; setValue and getValue work
        /// on whichever instance is set here.
        /// </summary>
        public UID02115AE Entity
        {
            get { return _UID02115AEntity; }
            set { _UID02115AEntity = value; }
        }

        #endregion


        #region - Write Over WebPanels -

        /// <summary>
        /// Text typed into the quick-find box; Render reads it to build the grid filter.
        /// </summary>
        public String ZZLookup
        {
            get { return _WebLookup.Text; }
            set { _WebLookup.Text = value; }
        }

        /// <summary>
        /// Chosen quick-find column; Render reads it and chooses the filter case from its text.
        /// </summary>
        public String ZZWebOption
        {
            get { return _WebOption.Text; }
            set { _WebOption.Text = value; }
        }

        /// <summary>
        /// OnInit replaces this with the panels built by dbTab, so a value set before OnInit does
        /// not survive it.
        /// </summary>
        public WebPanels ZZPanels
        {
            get { return objWebPanels; }
            set { objWebPanels = value; }
        }

        #endregion

        #region - Write Over Client -

        /// <summary>
        /// Set in OnInit from ZZGeneral.DbName() and used to open Trans and set up the captions,
        /// lookup, form, grid and window.
        /// </summary>
        public String DbName
        {
            set { _DbName = value; }
            get { return _DbName; }
        }

        /// <summary>
        /// Loaded from the status store in OnInit; picks the live entry that gives the logon ID
        /// and, when needed, the language.
        /// </summary>
        public string ZZLiveBlock
        {
            set { _ZZLiveBlock = value; }
            get { return _ZZLiveBlock; }
        }

        /// <summary>
        /// Read from the live block in OnInit and used in the SECURITY_CODE access check.
        /// </summary>
        public string ZZLOGON_ID
        {
            set { _ZZLOGON_ID = value; }
            get { return _ZZLOGON_ID; }
        }

        public string ZZEventOpts
        {
            set { _ZZEventOpts = value; }
            get { return _ZZEventOpts; }
        }

        /// <summary>
        /// Loaded in OnInit; Render writes it back to the status store and passes it to the window
        /// and grid.
        /// </summary>
        public string ZZVIEW_STATUS_CODE
        {
            set { _ZZVIEW_STATUS_CODE = value; }
            get { return _ZZVIEW_STATUS_CODE; }
        }

        /// <summary>
        /// Loaded in OnInit; Render also shows it in the stage caption and passes it to the print
        /// buttons, window and grid.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE
        {
            set { _ZZVIEW_STAGEU_CODE = value; }
            get { return _ZZVIEW_STAGEU_CODE; }
        }

        public string ZZEventStatus
        {
            set { _ZZEventStatus = value; }
            get { return _ZZEventStatus; }
        }

        public string ZZEventStage
        {
            set { _ZZEventStage = value; }
            get { return _ZZEventStage; }
        }

        /// <summary>
        /// Loaded in OnInit and handed to the grid in Render.
        /// </summary>
        public string ZZEventArgs
        {
            set { _ZZEventArgs = value; }
            get { return _ZZEventArgs; }
        }

        /// <summary>
        /// Taken from the status store, or from the live block when the store has none, and then
        /// passed to the window.
        /// </summary>
        public string LOGON_LANG
        {
            set { _LOGON_LANG = value; }
            get { return _LOGON_LANG; }
        }

        public string ATVT_CODE
        {
            set { _ATVT_CODE = value; }
            get { return _ATVT_CODE; }
        }

        /// <summary>
        /// Starts as NONE.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            set { _DATA_STATUS_CODE = value; }
            get { return _DATA_STATUS_CODE; }
        }

        #endregion


    }

}
