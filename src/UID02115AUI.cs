/*
 * Drives one maintenance screen for FORWTBM records by joining a view (UID02115AV) to a model
 * (UID02115AM). OnInit must run first, because it fills DbName and the event state from the HTTP
 * request. Process then opens a writeable StreamContext, hands it to the model and calls
 * base.Process, and any exception rolls the transaction back before it is closed. Each On* handler
 * passes the view's entity to the model. On success it copies the returned entity and the event
 * status and stage back into the view, and it always copies the exceptions back. Render pulls
 * values from the view before writing its HTML.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Security.Cryptography;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Model;
using Ixlelin.Framework.Data;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
namespace Ixlelin.UserPanel
{
	/// Description Master File Maintenance
	public class UID02115AUI : Ixlelin.Framework.Business.BaseAction
	{
		/// <summary>
		/// This tag is passed to every ZZTrace call in the class.
		/// </summary>
		private const string ZFILE_NAME = "UID02115AC";
		private const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// One instance is shared by OnRetrieve and OnUserDef, so values written into it stay set
		/// for later calls on the same action.
		/// </summary>
		private XEventArgs _XEventArgs = new XEventArgs();

		/// Class that all implementation can be called;
		private UID02115AM _UID02115AM = new UID02115AM();
		private WebLookup objWebLookup = new WebLookup ();	// LOOKUP;
		private WebOption objWebOption = new WebOption ();	//  OPTION LIST
		private WebCellsPanel oWebWxfPanel = new WebCellsPanel ();
		private ZZCaptions _Captions = new ZZCaptions ();
		private UID02115AV _UID02115AV = new UID02115AV();

		/// DataBinding to UI;
	
		public UID02115AUI () {}

		/// <summary>
		/// Prepares the event arguments and the key according to cDefined_Code, then calls the
		/// model's Retrieves with the view's entity. Codes other than LOOKUP, PICKUP and ACTIVETAB,
		/// such as the "NEXT" that OnDelete passes, skip this preparation and go straight to the
		/// model.
		/// </summary>
		public override void OnRetrieve (string cDefined_Code) {
		    _XEventArgs.UDEF_CODE = cDefined_Code;
		    UID02115AE _Entity = _UID02115AV.Entity;

		    // NORMAL PROCESS
		    if (cDefined_Code == "LOOKUP") {
		        // The lookup column is chosen in three ways: an empty option searches FORW_CODE,
		        // "ZZLOOKUP_ANY_COLUMN" searches every mapped column, and any other option is
		        // passed through as the column name.
		        if (_UID02115AV.ZZWebOption != "") {
		            if (_UID02115AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN") {
		                _XEventArgs.Data["LOOKUP_DATA"] = _UID02115AV.ZZLookup;
		                _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02115AV.ZZWebOption;

		                // These values are saved under "UID02115A" so the ACTIVETAB branch can
		                // restore the same lookup later.
		                _UID02115AV.ZZPanels["UID02115A", "lookup"] = _UID02115AV.ZZLookup;
		                _UID02115AV.ZZPanels["UID02115A", "column"] = _UID02115AV.ZZWebOption;
		            }
		            else {
		                // The result has a leading separator:
		                // ";FORWTBM.FORW_CODE;FORWTBM.FORW_NAME01;..." with ten table.column
		                // entries, one for each mapped property of the entity.
		                string sLookupColumnName = "";
		                sLookupColumnName += ";" + "FORWTBM.FORW_CODE";
		                sLookupColumnName += ";" + "FORWTBM.FORW_NAME01";
		                sLookupColumnName += ";" + "FORWTBM.FORW_ADR01";
		                sLookupColumnName += ";" + "FORWTBM.FORW_ADR02";
		                sLookupColumnName += ";" + "FORWTBM.FORW_ADR03";
		                sLookupColumnName += ";" + "FORWTBM.FORW_ADR04";
		                sLookupColumnName += ";" + "FORWTBM.REGN_CODE";
		                sLookupColumnName += ";" + "FORWTBM.FORW_CONT";
		                sLookupColumnName += ";" + "FORWTBM.FORW_FAX";
		                sLookupColumnName += ";" + "FORWTBM.FORW_TEL";
		                _XEventArgs.Data["LOOKUP_DATA"] = _UID02115AV.ZZLookup;
		                _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = sLookupColumnName;

		                _UID02115AV.ZZPanels["UID02115A", "lookup"] = _UID02115AV.ZZLookup;
		                // The marker is stored instead of the expanded list, so a restored option
		                // takes this branch again and rebuilds the list.
		                _UID02115AV.ZZPanels["UID02115A", "column"] = "ZZLOOKUP_ANY_COLUMN";
		            }
		        }
		        else {
		            _XEventArgs.Data["LOOKUP_DATA"] = _UID02115AV.ZZLookup;
		            // The empty option itself is stored below, so a restore also lands in this
		            // default branch.
		            _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "FORW_CODE";

		            _UID02115AV.ZZPanels["UID02115A", "lookup"] = _UID02115AV.ZZLookup;
		            _UID02115AV.ZZPanels["UID02115A", "column"] = _UID02115AV.ZZWebOption;
		        }
		    }
		    else if (cDefined_Code == "PICKUP") {
		        // ZZEventOpts is split into pairs on '|' with '=' between name and value, and
		        // Base64 decoding is turned on. Only the FORW_CODE value is taken as the key to
		        // retrieve.
		        Spliter objSpliter = new Spliter(_UID02115AV.ZZEventOpts);
		        objSpliter.Separator = '|';
		        objSpliter.Separatorb = '=';
		        objSpliter.DecodeBase64 = true;
		        objSpliter.Split();

		        _Entity.FORW_CODE = objSpliter["FORW_CODE"];
		    }
		    else if (cDefined_Code == "ACTIVETAB") {
		        // Restores lookup, column, stage, view status and key from the panel values stored
		        // under "UID02115A".
		        _UID02115AV.ZZLookup = _UID02115AV.ZZPanels["UID02115A", "lookup"];
		        _UID02115AV.ZZWebOption = _UID02115AV.ZZPanels["UID02115A", "column"];
		        _UID02115AV.ZZEventStage = _UID02115AV.ZZPanels["UID02115A", "stage"];
		        oWebWxfPanel.VIEW_STATUS = _UID02115AV.ZZPanels.getVContexts("UID02115A", "view_status");

		        _Entity.FORW_CODE = _UID02115AV.ZZPanels["UID02115A", "XFORW_CODE"];
		    }

		    // CONTROLLER CALL M
		    ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
		    // The model receives both the shared event arguments and the entity prepared above.
		    UID02115AE _XData = _UID02115AM.Retrieves(_XEventArgs, _Entity);
		    ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _XData.DATA_STATUS_CODE);
		    foreach (LogisticException e in _XData.Exceptions) {
		        ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);

		    }
		    ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _XData.Exceptions.Count);
		    ZZTrace.Debug(ZFILE_NAME, _XData.FORW_CODE);

		    // NORMAL PROCESS
		    if (cDefined_Code == "LOOKUP") {
		        // Only a "Verified" result replaces the view's entity and status. Otherwise the
		        // view keeps what it had.
		        if (_XData.DATA_STATUS_CODE == "Verified") {
		            _UID02115AV.Entity = _XData;
		            _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		            _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		        }

		    }
		    else {
		        if (_XData.DATA_STATUS_CODE == "Verified") {
		            _UID02115AV.Entity = _XData;
		            _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		            _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		        }

		    }
		    // This is assigned whether or not the retrieve succeeded, so a failed lookup still
		    // reports its exceptions.
		    _UID02115AV.Exceptions = _XData.Exceptions;
		}

        public override void OnDefault ()
        {
		    // CONTROLLER CALL M
		    UID02115AE _XData = _UID02115AM.Default (_UID02115AV.Entity);
		    // Commit and view update happen only when the model reports no exceptions. With
		    // exceptions, the view keeps its entity and the transaction stays open until Process
		    // closes it.
		    if (_XData.Exceptions.Count == 0) {
		        Trans.Commit ();
		        _UID02115AV.Entity = _XData;
		        _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		        _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		    }
		    _UID02115AV.Exceptions = _XData.Exceptions;
        }

        public override void OnUpdate ()
        {
		    // CONTROLLER CALL M
		    UID02115AE _XData = _UID02115AM.Update (_UID02115AV.Entity);
		    
		    ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _XData.DATA_STATUS_CODE);
		    foreach (LogisticException e in _XData.Exceptions) {
		        ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);
		    }
		    ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _XData.Exceptions.Count);
		    
		    // Same pattern as OnDefault: commit before updating the view, and only with an empty
		    // exception list.
		    if (_XData.Exceptions.Count == 0) {
		        Trans.Commit ();
		        _UID02115AV.Entity = _XData;
		        _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		        _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		    }
		    _UID02115AV.Exceptions = _XData.Exceptions;
        }

        public override void OnAddNew ()
        {
		    // CONTROLLER CALL M
		    UID02115AE _XData = _UID02115AM.AddNew (_UID02115AV.Entity);
		    
		    ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + _XData.DATA_STATUS_CODE);
		    foreach (LogisticException e in _XData.Exceptions) {
		        ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + e.Name + " - " + e.Logistic + " - " + e.Refx);
		    }
		    ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + _XData.Exceptions.Count);
		        
		    if (_XData.Exceptions.Count == 0) {
		        Trans.Commit ();
		        _UID02115AV.Entity = _XData;
		        _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		        _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		    }
		    _UID02115AV.Exceptions = _XData.Exceptions;
        }

        public override void OnDelete ()
        {
		    // CONTROLLER CALL M
		    UID02115AE _XData = _UID02115AM.Delete (_UID02115AV.Entity);
		    if (_XData.Exceptions.Count == 0) {
		        // Re-reads after the delete so the view shows the next record in place of the removed
		        // one; with no next record the view keeps the removed one.
		        // The view status is set after that retrieve, because OnRetrieve replaces the
		        // entity only on "Verified".
		        Trans.Commit ();
		        // อ่านจะได้ไม่ Error
		        OnRetrieve ("NEXT");
		        _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		        _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		    }
		    // The re-read works on the same entity, so its exceptions (DataEOF after the last
		    // record) are shown with the delete's.
		    _UID02115AV.Exceptions = _XData.Exceptions;
        }

        /// <summary>
        /// Unlike the other writing handlers, this one never calls Trans.Commit, even on success.
        /// </summary>
        public override void OnUserDef (string cAction_Code, string cDefined_Code)
        {
		    _XEventArgs.UDEF_CODE = cDefined_Code;
		    _XEventArgs.Events = cAction_Code;
		     // The status is read from the view before the call, so the model sees the status as
		     // it was before this event.
		     _XEventArgs.STATUS_CODE = _UID02115AV.ZZVIEW_STATUS_CODE;
		    _XEventArgs.Sender = "UID02115A";
		    // CONTROLLER CALL M
		    UID02115AE _XData = _UID02115AM.UserDefine (_XEventArgs, _UID02115AV.Entity);
		    if (_XData.Exceptions.Count == 0) {

		        _UID02115AV.Entity = _XData;
		        _UID02115AV.ZZVIEW_STATUS_CODE = _UID02115AV.ZZEventStatus;
		        _UID02115AV.ZZVIEW_STAGEU_CODE = _UID02115AV.ZZEventStage;
		        // The trace is written only on success.
		        ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
		    }
		    _UID02115AV.Exceptions = _XData.Exceptions;
        }

        public override void Process ()
        {
		    try {
		        // DbName comes from OnInit, so OnInit has to run before Process.
		        Trans = new StreamContext (DbName);
		        // Writing is enabled because the handlers commit changes made through this
		        // context.
		        Trans.Writeable = true;

			// The model gets the transaction, the live block and its Initialize call before
			// base.Process, so all of them are ready before any handler can use the model.
			_UID02115AM.Trans = Trans;

			_UID02115AM.ZZLiveBlock = _UID02115AV.ZZLiveBlock;
			_UID02115AM.Initialize();

		        base.Process ();
		        ZZTrace.Debug (ZFILE_NAME, "Process");
            }
            catch (LogisticException ex) {
                // Every exception is shown to the user, logged and rolled back.
                _UID02115AV.Exceptions.Add(ex);
                ZZTrace.Error (ZFILE_NAME, ex);
                // The rollback has its own try, so a failure there is only logged and does not
                // replace the exception already added for the view.
                try {
                    Trans.RollBack ();
                }
                catch (Exception e) {
                    ZZTrace.Error (ZFILE_NAME, e);
                }
            }
            catch (Exception ex) {
                // Any other exception type is wrapped as "SystemError" with its message, so the
                // view receives a LogisticException either way.
                _UID02115AV.Exceptions.Add(new LogisticException("UID02115A", "SystemError", ex.Message));
                ZZTrace.Error (ZFILE_NAME, ex);
                try {
                    // Here a failed rollback is swallowed without being logged, unlike in the
                    // catch above.
                    Trans.RollBack ();
                } catch (Exception) {
                }
            }
            finally {
                // Close runs on success and on failure, after either a commit or a rollback.
                Trans.Close ();
                ZZTrace.Debug (ZFILE_NAME, "Finally");
            }
        }

        public override void OnInit (HttpContext objHttpContext)
        {
            // The view is initialised from the request first, because every value copied below is
            // read from it.
            _UID02115AV.OnInit (objHttpContext);

            DbName = _UID02115AV.DbName;
            ZZEventArgs = _UID02115AV.ZZEventArgs;
            ZZVIEW_STATUS_CODE = _UID02115AV.ZZVIEW_STATUS_CODE;
            _UID02115AM.ZZLOGON_ID = _UID02115AV.ZZLOGON_ID;

            // setValue runs only after the database name, event arguments, status and logon id
            // have been copied.
            _UID02115AV.setValue ();
        }


        public override void Render (HtmlTextWriter objTextWriter)
        {
            // getValue is called on the view before it renders its output.
            _UID02115AV.getValue ();
            _UID02115AV.Render (objTextWriter);
        }
	}

}
