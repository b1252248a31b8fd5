using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace FENVOZO.Lib.SingleSignOn {
    /// <summary>
    /// Holds one registered client service and forwards its persistence calls to the data provider.
    /// </summary>
    public class Service {
        ///<summary>
        ///ID of this service
        ///</summary>
        private string m_ID;

        ///<summary>
        ///Physical path for public key file
        ///</summary>
        private string m_KeyFile;

        ///<summary>
        ///Last time when this service hit the web service
        ///</summary>
        private DateTime m_LastActiveDate;

        ///<summary>
        ///Expiration date of this service
        ///</summary>
        private DateTime m_ExpirationDate;

        ///<summary>
        ///Date when this service is created
        ///</summary>
        private DateTime m_CreateDate;

        ///<summary>
        ///New Service instance
        ///</summary>
        public Service() {
            init();
        }

        ///<summary>
        ///New Service instance
        ///</summary>
        public Service(string id) {
            init();
            // The defaults are set first, but Load then overwrites every field from the provider's
            // result.
            Load(id);
        }

        ///<summary>
        ///Init instance with default value
        ///</summary>
        private void init() {
            m_ID = "";
            m_KeyFile = "";
            // 1900-01-01 stands for "no date yet", since DateTime cannot be null. Code that
            // compares these dates has to treat this value as unset.
            m_LastActiveDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_ExpirationDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
            m_CreateDate = new DateTime(1900, 1, 1, 0, 0, 0, 0);
        }

        ///<summary>
        ///ID of this service
        ///</summary>
        public string ID {
            get { return m_ID; }
            set { m_ID = value; }
        }

        ///<summary>
        ///Physical path for public key file
        ///</summary>
        public string KeyFile {
            get { return m_KeyFile; }
            set { m_KeyFile = value; }
        }

        ///<summary>
        ///Last time when this service hit the web service
        ///</summary>
        public DateTime LastActiveDate {
            get { return m_LastActiveDate; }
            set { m_LastActiveDate = value; }
        }

        ///<summary>
        ///Expiration date of this service
        ///</summary>
        public DateTime ExpirationDate {
            get { return m_ExpirationDate; }
            set { m_ExpirationDate = value; }
        }

        ///<summary>
        ///Date when this service is created
        ///</summary>
        public DateTime CreateDate {
            get { return m_CreateDate; }
            set { m_CreateDate = value; }
        }

        ///<summary>
        ///Load Service information from database to this instance
        ///</summary>
        public void Load(string id) {
            // The provider returns a separate Service, and its fields are copied one by one into
            // this instance. Any field added to Service must also be copied here, or Load will
            // leave it at its default.
            Service theSvc = Instance.getDataProvider().LoadService(id);
            this.ID = theSvc.ID;
            this.KeyFile = theSvc.KeyFile;
            this.LastActiveDate = theSvc.LastActiveDate;
            this.ExpirationDate = theSvc.ExpirationDate;
            this.CreateDate = theSvc.CreateDate;
        }

        ///<summary>
        ///Save Service information in database
        ///</summary>
        public void Save() {
            // Whether this inserts a new row or updates an existing one is up to the provider.
            Instance.getDataProvider().SaveService(this);
        }

        ///<summary>
        ///Remove Service information from database
        ///</summary>
        public void Remove() {
            Instance.getDataProvider().RemoveService(this.ID);
        }

        ///<summary>
        ///Check whether this Service exists
        ///</summary>
        public bool Exists() {
            // This uses the current ID, so a service built with the parameterless constructor
            // checks for the ID "".
            return Exists(this.ID);
        }

        ///<summary>
        ///Remove Service information from database
        ///</summary>
        public static void Remove(string ID) {
            Instance.getDataProvider().RemoveService(ID);
        }

        ///<summary>
        ///Check whether a Service exists
        ///</summary>
        public static bool Exists(string ID) {
            // Exists is true when the provider counts one or more rows for the ID.
            return Instance.getDataProvider().CountService(ID) > 0;
        }

        ///<summary>
        ///List all Services
        ///</summary>
        public static List<Service> ListAll() {
            return Instance.getDataProvider().ListAllService();
        }
    }
}
