/*
 * Maintains the records of table FORWTBM, keyed by FORW_CODE, for screen UID02115A: it sets field
 * defaults, validates input, pages through and searches rows, and inserts, updates and deletes
 * rows. Initialize has to run first, because it hands the host's ZZLiveBlock, Trans and ZZLOGON_ID
 * to the helper objects and loads the user's data access rights for FORWTBM. Every public
 * operation except Verify, Default and UserDefine first checks a document right for UID02115A.
 * Failures are not thrown: they are added as LogisticException entries to the entity's Exceptions
 * list, and the same entity is returned. Callers tell success from failure by that list and by
 * DATA_STATUS_CODE. The fields objRetrieveEntity, objEntityContainer and objCondition are shared
 * scratch state that Verify, Retrieves, Update and Delete overwrite on each call.
 */
using System;
using System.Collections.Generic;
using System.Web;

using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Entity;
using Ixlelin.Framework;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// 貨代公司基本資料維護 ver 0.1.0 - 20121113
    /// </summary>
    public class UID02115AM : BLogic 
    {
        /// <summary>
        /// Used only as the source tag for the ZZTrace.Debug calls in Retrieves.
        /// </summary>
        private const string ZFILE_NAME             = "UID02115AM";  
        private const string IXLELIN_EDITION           = "MIN";      

        // Private Variable           
        CriteriaRetrieve    objRetrieveEntity;       
        List<EntityObject>  objEntityContainer;  
        /// <summary>
        /// These three are rebuilt from scratch inside each method that uses them, so no query
        /// state carries over between calls. Update calls Verify, which overwrites objCondition
        /// before Update builds its own condition.
        /// </summary>
        Condition           objCondition; 
			
        // Generate variable
        ZZDefault           objDefault          = new ZZDefault();
        /// <summary>
        /// TABLE_NAME stays FORWTBM between calls. Verify switches it to REGNCDM only around its
        /// region lookup and then sets it back.
        /// </summary>
        ZZDataPermission    _DataPermission     = new ZZDataPermission();
        /// <summary>
        /// Answers the per-operation document rights (ACCESS, ADDNEW, UPDATE, DELETE) checked at
        /// the top of each public operation.
        /// </summary>
        ZZDocsPermission    _DocsPermission     = new ZZDocsPermission();
        /// <summary>
        /// Supplies the ZZOrderByAsc setting that decides the sort direction used by Retrieves.
        /// </summary>
        ZZSetting           _Setting            = new ZZSetting();
        /// <summary>
        /// Turns the ZADD_DATE and ZCHG_DATE values into the strings copied to the UZADD_DATE and
        /// UZCHG_DATE fields.
        /// </summary>
        XConvert            _Convert            = new XConvert();
         
        public UID02115AM() 
        {
            // objDefault gets the screen code before any getDefault call made by Default.
            objDefault.UID_CODE = "UID02115A";
        }
				    
        /// <summary>
        /// Initialize
        /// </summary>
        public void Initialize()
        {                                                
            // The helpers receive their block, transaction and user only here. Initialize
            // therefore has to be called after the base properties are set and before any other
            // operation.
            objDefault.ZZLiveBlock      = this.ZZLiveBlock;                                            
            objDefault.Trans            = this.Trans;                                                  
            objDefault.ZZLOGON_ID       = this.ZZLOGON_ID;  
                                                   
            _Convert.ZZLiveBlock        = this.ZZLiveBlock;
            _Convert.Trans              = this.Trans;
                  
            _DataPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DataPermission.Trans       = this.Trans;
            _DataPermission.TABLE_NAME  = "FORWTBM";                      
            _DataPermission.ZZLOGON_ID  = this.ZZLOGON_ID;                                
            // Loads the access rights for FORWTBM once; AddNew loads them again before stamping
            // security codes on a new row.
            _DataPermission.DataAccessRight();                                                  
                  
            _DocsPermission.ZZLiveBlock = this.ZZLiveBlock;
            _DocsPermission.Trans       = this.Trans;
                        
            _Setting.ZZLOGON_ID         = this.ZZLOGON_ID;                     //User
            _Setting.Trans              = this.Trans;                          //Transaction
        }
        
        public UID02115AE Verify(UID02115AE _Entity)
        {
            // Trimming comes before the empty check, so a code of only spaces is tested as empty,
            // and "  A01 " is stored and compared as "A01". A null code stays null.
            _Entity.FORW_CODE = _Entity.FORW_CODE == null ? null : _Entity.FORW_CODE.Trim();
            if (Util.IsNullOrEmpty(_Entity.FORW_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataMiss", ""));
            } 
            
            // No early return after either required-field check, so a missing FORW_CODE and a
            // missing FORW_NAME01 are both reported in one pass.
            if (Util.IsNullOrEmpty(_Entity.FORW_NAME01))
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_NAME01", "DataMiss", ""));
            }
            
            //Data
            if (!Util.IsNullOrEmpty(_Entity.REGN_CODE))
            {         
                objRetrieveEntity = new CriteriaRetrieve(typeof(REGNCDMEntity));
                // Only one matching row is needed to prove the code exists.
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("REGN_CODE", _Entity.REGN_CODE);
                // The table name is switched so the access condition is built for REGNCDM. It is
                // restored right after, so that Retrieves, which calls AccessCondition without
                // setting a table name, still filters FORWTBM.
                _DataPermission.TABLE_NAME = "REGNCDM"; 
                _DataPermission.AccessCondition(objCondition);                                    
                _DataPermission.TABLE_NAME = "FORWTBM";
                objEntityContainer = Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {                
                    _Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
                }                     
                else 
                {
                    REGNCDMEntity objEntity = (REGNCDMEntity)objEntityContainer[0];
                    // A row that comes back but is not Verified is reported the same as no row.
                    // When the row is Verified, REGN_CODE is replaced with the value stored in
                    // REGNCDM.
                    if (objEntity.Verified)
                    {
                        _Entity.REGN_CODE = objEntity.REGN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("REGN_CODE", "DataNotFd", _Entity.REGN_CODE));
                    }                    
                }   
            }  

            // The entity passed in is modified and returned, not a copy.
            return _Entity;
        }
        
        /// <summary>
        /// Returns a new list holding the same entity references in input order; an empty input
        /// gives an empty list. Each entity keeps its own Exceptions, so one failure does not stop
        /// the others.
        /// </summary>
        public List<UID02115AE> Verify(List<UID02115AE> _Entitys)
        {
            List<UID02115AE> listEntity = new List<UID02115AE>();
               
            foreach (var _Entity in _Entitys)
            {            
                listEntity.Add(Verify(_Entity));                         
            } 
            
            return listEntity;
        }
        
        /// <summary>
        /// Each of the ten editable fields is passed to getDefault along with its current value,
        /// and the result replaces the field.
        /// </summary>
        public UID02115AE Default(UID02115AE _Entity)
        {
            _Entity.FORW_CODE = objDefault.getDefault("FORW_CODE", _Entity.FORW_CODE);
            _Entity.FORW_NAME01 = objDefault.getDefault("FORW_NAME01", _Entity.FORW_NAME01);
            _Entity.FORW_ADR01 = objDefault.getDefault("FORW_ADR01", _Entity.FORW_ADR01);
            _Entity.FORW_ADR02 = objDefault.getDefault("FORW_ADR02", _Entity.FORW_ADR02);
            _Entity.FORW_ADR03 = objDefault.getDefault("FORW_ADR03", _Entity.FORW_ADR03);
            _Entity.FORW_ADR04 = objDefault.getDefault("FORW_ADR04", _Entity.FORW_ADR04);
            _Entity.REGN_CODE = objDefault.getDefault("REGN_CODE", _Entity.REGN_CODE);
            _Entity.FORW_CONT = objDefault.getDefault("FORW_CONT", _Entity.FORW_CONT);
            _Entity.FORW_FAX = objDefault.getDefault("FORW_FAX", _Entity.FORW_FAX);
            _Entity.FORW_TEL = objDefault.getDefault("FORW_TEL", _Entity.FORW_TEL);            
            return _Entity;
        }
        
        /// <summary>
        /// Same pattern as the list form of Verify: a new list of the same references, in input
        /// order.
        /// </summary>
        public List<UID02115AE> Default(List<UID02115AE> _Entitys)
        {
            List<UID02115AE> listEntity = new List<UID02115AE>(); 
                
            foreach (var _Entity in _Entitys)
            {     
                listEntity.Add(Default(_Entity));                         
            }                   
            return listEntity;
        }
        
        /// <summary>
        /// SEARCH
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02115AE Search(XEventArgs objEventArgs, UID02115AE _Entity)
        {
            // Without the ACCESS right nothing is queried and the entity comes back with only the
            // NotAccessRight entry.
            if (!_DocsPermission.AccessRight("UID02115A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02115A", "NotAccessRight", ""));
                return _Entity;
            }       
            
            ZZSQLStatement oSQLStatement = new ZZSQLStatement();
            oSQLStatement.Trans = Trans;
            oSQLStatement.UID_CODE = "UID02115A";
            oSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Reads one row more than the requested page size; with Top 50, up to 51 rows are
            // read. query.Top reuses this value below.
            oSQLStatement.Restrict = objEventArgs.Top + 1;
            // Loads the query definition QID02115A into oSQLStatement.oZZQLite, which the
            // following steps extend.
            oSQLStatement.Process("QID02115A");
            
            ZZQLite oZZQLite = oSQLStatement.oZZQLite;
            // Three type/value pairs from the event data, T1/V1 to T3/V3, become extra where
            // clauses. Make then composes the final SQL text.
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            oZZQLite.Make();
            
            QueryRows query = new QueryRows(Trans);
            query.CommandText = oZZQLite.SQLStatement;
            query.Top = oSQLStatement.Restrict;
            query.Open();
            
            // The result grid gets one declared column per attribute mapping, in mapping order.
            // The row loop below relies on that order.
            Wxf wxf = new Wxf();
            wxf.XDeclareStart();
            foreach (AttributeMapping attributeMapping in oZZQLite.AttributeMappings)
            {                
                wxf.XDeclare(attributeMapping);
            }                
            wxf.XDeclareFinal();
            
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();                  
            objZZCOLUMN.Trans = Trans;
            
            string PK_DATA;
            while (!query.EOF) 
            {
                PK_DATA = "";
                wxf.AddNew();                
                int i = 0;
                // i walks the query's columns by position, so the order of AttributeMappings has
                // to match the order of the selected columns.
                foreach (AttributeMapping attributeMapping in oZZQLite.AttributeMappings)
                {                
                    object cellValue = query[i];                    
                    wxf[attributeMapping.Name] = cellValue;
                    
                    // Column metadata is looked up again for every cell; PK_COLUMN_BIT tells
                    // whether this column is part of the key.
                    objZZCOLUMN.getDefault(attributeMapping.TableName, attributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (PK_DATA != "")
                        {
                            PK_DATA += "|";
                        }
                        // Each key column is stored as the Base64 of "COLUMN=value", with entries
                        // joined by "|". With one key, FORW_CODE equal to A01, PK_DATA is the
                        // encoding of "FORW_CODE=A01". With two key columns it is two encodings
                        // separated by one bar.
                        PK_DATA += ZZGeneral.Base64Encoder(attributeMapping.ColumnName + "=" + cellValue);
                    }
         					  
                    i = i + 1;
                }		     
                // The row key string is set before Update commits the row, then cleared at the top
                // of the next row.
                wxf.PK_DATA = PK_DATA;
                wxf.Update();
                               
                query.MoveNext();                
            }
            query.Close();            
            // The filled grid is returned in the entity's Wxf, not in its field values.
            _Entity.Wxf = wxf;                     
            return _Entity;            
        }
        
        /// <summary>
        /// LOOKUP/FIRST/LAST/NEXT/PREV
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02115AE Retrieves(XEventArgs objEventArgs, UID02115AE _Entity)
        {
            // Same ACCESS gate as Search; without it no navigation happens.
            if (!_DocsPermission.AccessRight("UID02115A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02115A", "NotAccessRight", ""));
                return _Entity;
            }
            
            //Entity Contanier
            List<UID02115AE> _Entitys = new List<UID02115AE>();      
              
            CriteriaRetrieve criteriaRetrieve = new CriteriaRetrieve(typeof(FORWTBMEntity));
            // The page size comes from the caller, but only the first returned row is used below.
            criteriaRetrieve.Top = objEventArgs.Top;   
            objCondition = criteriaRetrieve.NewCondition();
            //檢查Setting排序方式
            bool ZZOrderByAsc = _Setting.getBoolean("ZZOrderByAsc", "YES");
            switch (objEventArgs.UDEF_CODE) {
            // FIRST uses the configured order and LAST the reverse; both then take the first row
            // returned.
            case "FIRST" :                                     
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);             
                break;
            
            case "LAST" :              
                criteriaRetrieve.OrderBy("FORW_CODE", !ZZOrderByAsc);             
                break;

            case "NEXT" :                
                // Only an empty-string P_DATA falls back to the current FORW_CODE. Otherwise
                // P_DATA is the starting point. Example, ascending: from A05 the filter is
                // FORW_CODE > A05, sorted ascending, so the first row is the next code, A06.
                if (_Entity.P_DATA == "")                    
                {
                    if (ZZOrderByAsc)
                    {
                        objCondition.GreaterThan("FORW_CODE", _Entity.FORW_CODE);
                    }
                    else
                    {
                        objCondition.LessThan("FORW_CODE", _Entity.FORW_CODE);
                    }
                }
                else                                                  
                {                  
                    if (ZZOrderByAsc)
                    {
                        objCondition.GreaterThan("FORW_CODE", _Entity.P_DATA);
                    }                      
                    else
                    {
                        objCondition.LessThan("FORW_CODE", _Entity.P_DATA);
                    }
                }        
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);
                break;
            
            case "PREV" :      
                // The strict filter and the reversed sort together put the nearest predecessor
                // first. Example, ascending: from A05 with A01 to A04 present, rows come back A04,
                // A03 and so on, so A04 is used.
                if (ZZOrderByAsc)
                {
                    objCondition.LessThan("FORW_CODE", _Entity.FORW_CODE);
                }                    
                else
                {
                    objCondition.GreaterThan("FORW_CODE", _Entity.FORW_CODE);
                }
                criteriaRetrieve.OrderBy("FORW_CODE", !ZZOrderByAsc);
                break;

            // CANCEL adds no filter and so reloads the first record in the configured order.
            case "CANCEL" :                               
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);             
                break;

            case "LOOKUP" :
                ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                // LOOKUP reads the column list and search value from the event data. Both are also
                // written to the debug trace above.
                string LookupColumnName = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                string LookupData = objEventArgs.Data["LOOKUP_DATA"];
		              //多欄位查詢
		              LookupColumnName = LookupColumnName + ";";
		              // A ';' is appended before splitting, so "A;B" yields three entries: "A",
		              // "B" and an empty last one. Each entry is passed to Expression with the
		              // same LookupData.
		              string[] strColumnName = LookupColumnName.Split(new Char [] {';'}) ;
		              for (int i=0; i<strColumnName.Length; i++)
		              {
		                  string strColName = strColumnName[i];
		                  //多個OR條件
		                  if (objEventArgs.Data.Count > 1) 
		                  {
		                      Condition tmpCondition = objCondition.NewCondition();
		                      tmpCondition.Expression(strColName, LookupData);		                      
		                  }    
		                  else
		                  {
		                      objCondition.Expression( strColName, LookupData);
		                  }
		              }		              
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);                
                break;
            
            case "ACTIVETAB" :
                // ACTIVETAB and the default case filter on an exact FORW_CODE only when it is not
                // an empty string. With no filter, the first row in the configured order is
                // loaded.
                if( _Entity.FORW_CODE != "") 
                {
                    objCondition.Equals("FORW_CODE", _Entity.FORW_CODE);
                }     
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);
                break;          

            default :            
                if( _Entity.FORW_CODE != "") 
                {
                    objCondition.Equals("FORW_CODE", _Entity.FORW_CODE);
                }     
                criteriaRetrieve.OrderBy("FORW_CODE", ZZOrderByAsc);
                break;
            }
            
            // The user's data access condition is added after the navigation condition, so rows
            // the user may not see are skipped by every mode.
            _DataPermission.AccessCondition(objCondition);
            List<FORWTBMEntity> entitysResult = Trans.RetrieveEntitys<FORWTBMEntity >(criteriaRetrieve);
            ZZTrace.Debug(ZFILE_NAME,"...123456...[" + entitysResult.Count);
            // With zero rows: NEXT returns DataEOF, PREV returns DataBOF, and FIRST or LAST return
            // DataBlank. LOOKUP and ACTIVETAB return the entity unchanged. CANCEL only sets
            // DATA_STATUS_CODE, and any other mode returns with no error.
            if (entitysResult.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (entitysResult.Count == 0 && objEventArgs.UDEF_CODE == "PREV")                
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataBOF", "DataBOF"));
                return _Entity;
            }        
            else if (entitysResult.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST")) 
            {                
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (entitysResult.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP") 
            {
                //Nothing
            }
            else if (entitysResult.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB") 
            {
                //Nothing
            }
            else if (entitysResult.Count == 0) 
            {               
                // For CANCEL the entity keeps the values it arrived with, but is marked Verified
                // as if it had been loaded.
                if(objEventArgs.UDEF_CODE == "CANCEL")
                {
                    //代表是取消顯示上一筆資料
                    _Entity.DATA_STATUS_CODE = "Verified";
                }                
            } 
            else 
            {            
                // Only the first row is used, even when Top allowed more.
                FORWTBMEntity objEntity = entitysResult[0];  
                // Sets the static trace flag to true on every successful load.
                ZZTrace.IXLELIN_DEBUG_LOG = true;
       	
                _Entity.FORW_CODE = objEntity.FORW_CODE; 
                _Entity.FORW_NAME01 = objEntity.FORW_NAME01; 
                _Entity.FORW_ADR01 = objEntity.FORW_ADR01; 
                _Entity.FORW_ADR02 = objEntity.FORW_ADR02; 
                _Entity.FORW_ADR03 = objEntity.FORW_ADR03; 
                _Entity.FORW_ADR04 = objEntity.FORW_ADR04;
                _Entity.REGN_CODE = objEntity.REGN_CODE; 
                _Entity.FORW_CONT = objEntity.FORW_CONT; 
                _Entity.FORW_FAX = objEntity.FORW_FAX; 
                _Entity.FORW_TEL = objEntity.FORW_TEL; 
                // Besides the data fields, the audit values (as converted date strings) and the
                // six security codes are copied into the U-prefixed display fields.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;                
                _Entity.DATA_STATUS_CODE = "Verified";
            }	   
            
            return _Entity;
        }
        
        /// <summary>
        /// Create if not exist
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02115AE AddNew(UID02115AE _Entity)
        {
            // Without the ADDNEW right, no validation or insert is attempted.
            if (!_DocsPermission.AccessRight("UID02115A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02115A", "NotAddnewRight", ""));
                return _Entity;
            }
            
            // The activity code is set before Verify, so it is already on the entity when
            // validation runs.
            _Entity.ATVT_CODE = "ADDNEW";
                     
            // Verify trims FORW_CODE, so the existence check and the insert both use the trimmed
            // code.
            _Entity = Verify(_Entity); 
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }        
                     
            FORWTBMEntity objEntity = new FORWTBMEntity();      
            ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
            
            objZZHDKeyLib.Trans = Trans;
            
            objEntity.FORW_CODE = _Entity.FORW_CODE;            
            // The lookup is by key alone, with no data access condition. A Verified result means
            // the code is already in use, whether or not this user can see that row.
            Trans.RetrieveEntity(objEntity);
            
            //檢查 如果沒有存在  
            if (objEntity.Verified)
            {
                //代表貨代代碼已存在
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataExist", _Entity.FORW_CODE));
                return _Entity;            
            }
            else 
            {                                     
                // Only the add audit fields are set on insert. ZCHG_DATE and ZCHG_USER are left as
                // the new entity has them, and are still echoed back below.
                objEntity.ZADD_DATE = DateTime.Now;
                objEntity.ZADD_USER = ZZLOGON_ID;  
                _DataPermission.TABLE_NAME = "FORWTBM";
                // The rights are reloaded for FORWTBM so the new row is stamped with this user's
                // six security codes and SECURITY_RIGHT.
                _DataPermission.DataAccessRight();                                                                                                                     
                objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
                objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
                objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
                objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
                objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
                objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
                objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
                        
                // The audit and security values are copied back to the caller's entity before
                // saving.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
                _Entity.UZADD_USER = objEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = objEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;                
                                              
                objEntity.FORW_CODE = _Entity.FORW_CODE; 
                objEntity.FORW_NAME01 = _Entity.FORW_NAME01; 
                objEntity.FORW_ADR01 = _Entity.FORW_ADR01; 
                objEntity.FORW_ADR02 = _Entity.FORW_ADR02; 
                objEntity.FORW_ADR03 = _Entity.FORW_ADR03; 
                objEntity.FORW_ADR04 = _Entity.FORW_ADR04;
                objEntity.REGN_CODE = _Entity.REGN_CODE; 
                objEntity.FORW_CONT = _Entity.FORW_CONT; 
                objEntity.FORW_FAX = _Entity.FORW_FAX; 
                objEntity.FORW_TEL = _Entity.FORW_TEL; 
                
                //save
                Trans.SaveChanges(objEntity);
                // DATA_STATUS_CODE becomes Verified only after SaveChanges returns.
                _Entity.DATA_STATUS_CODE = "Verified";
                return _Entity;
            }   
        }
	     
        /// <summary>
        /// Update
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02115AE Update(UID02115AE _Entity)
        {
            //權限&狀態控管                             
            if (!_DocsPermission.AccessRight("UID02115A", ZZLOGON_ID, "UPDATE"))
            {   
                // Without the UPDATE right, the method returns before any validation.
                _Entity.Exceptions.Add(new LogisticException("UID02115A", "NotUpdateRight", ""));
                return _Entity;
            }                  
            
            // The activity code is set before Verify, as in AddNew.
            _Entity.ATVT_CODE = "UPDATE";                                    
            
            // This compares the untrimmed code, and errors from here and from Verify accumulate.
            // All messages come back together, because the early return waits until after Verify.
            if (_Entity.FORW_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataMiss", ""));
            }            
                        
            _Entity = Verify(_Entity); 
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }                 
            
            objRetrieveEntity = new CriteriaRetrieve(typeof(FORWTBMEntity));            
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FORW_CODE", _Entity.FORW_CODE);           
            // UpdateCondition limits the match to rows this user may update. A row outside that
            // scope is reported as DataNotFd, just like a missing one.
            _DataPermission.UpdateCondition(objCondition);           
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);            
            if (objEntity != null) 
            {
                FORWTBMEntity entity = (FORWTBMEntity)objEntity;
                //如果存在  更新值                
                if (entity.Verified)
                {                  
				              // The row was matched by FORW_CODE, so assigning FORW_CODE again
				              // keeps the same value; Update cannot rename a record.
				              entity.ZCHG_DATE = DateTime.Now;
                    entity.ZCHG_USER = ZZLOGON_ID;                       
                    entity.FORW_CODE = _Entity.FORW_CODE; 
                    entity.FORW_NAME01 = _Entity.FORW_NAME01; 
                    entity.FORW_ADR01 = _Entity.FORW_ADR01; 
                    entity.FORW_ADR02 = _Entity.FORW_ADR02; 
                    entity.FORW_ADR03 = _Entity.FORW_ADR03; 
                    entity.FORW_ADR04 = _Entity.FORW_ADR04;
                    entity.REGN_CODE = _Entity.REGN_CODE; 
                    entity.FORW_CONT = _Entity.FORW_CONT; 
                    entity.FORW_FAX = _Entity.FORW_FAX; 
                    entity.FORW_TEL = _Entity.FORW_TEL;                         
                                     
                    // Saving happens before the audit fields are echoed back, so the caller
                    // receives the change date and user that were just written.
                    Trans.SaveChanges(entity);
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(entity.ZADD_DATE);
                    _Entity.UZADD_USER = entity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(entity.ZCHG_DATE);              
                    _Entity.UZCHG_USER = entity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = entity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = entity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = entity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = entity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = entity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = entity.ZSECURITY_CODE6;
                    _Entity.DATA_STATUS_CODE = "Verified";    
                }
                else
                {
                    // The row came back but is not Verified. This is treated the same as no row at
                    // all.
                    _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", ""));           
                }
            } 
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", ""));
            }   
            return _Entity;
        }

        /// <summary>
        /// Delete when exist
        /// </summary>
        /// <param name="_Entity"></param>
        /// <returns></returns>
        public UID02115AE Delete(UID02115AE _Entity)
        {
            //權限&狀態控管
            if (!_DocsPermission.AccessRight("UID02115A", ZZLOGON_ID, "DELETE"))
            {  
                // Without the DELETE right, nothing is looked up.
                _Entity.Exceptions.Add(new LogisticException("UID02115A", "NotDeleteRight", ""));
                return _Entity;  
            }
            
            _Entity.ATVT_CODE = "DELETE";   
            
            // Delete does not call Verify and does not trim, so only an exact empty string is
            // rejected here.
            if (_Entity.FORW_CODE == "")
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataMiss", ""));
                return _Entity;
            }
            
            objRetrieveEntity = new CriteriaRetrieve(typeof(FORWTBMEntity));            
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("FORW_CODE", _Entity.FORW_CODE);              
            // DeleteCondition limits the match to rows this user may delete. Other rows fall
            // through to DataNotFd.
            _DataPermission.DeleteCondition(objCondition);                 
            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);            
            if (objEntity != null) 
            {
                if (objEntity.Verified)
                {
                    // On success no exception is added and DATA_STATUS_CODE is left unchanged, so
                    // an empty Exceptions list is the only sign of success.
                    Trans.DeleteEntity(objEntity);
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", ""));                    
                    return _Entity;
                }
            } 
            else
            {
                _Entity.Exceptions.Add(new LogisticException("FORW_CODE", "DataNotFd", ""));
            }  
            return _Entity;
        }

        /// <summary>
        /// Returns the entity untouched; cMethod is not read.
        /// </summary>
        public UID02115AE UserDefine(XEventArgs cMethod, UID02115AE _Entity)
        {
            return _Entity;
        }
    }        
}
