using FENVOZO.Lib.SingleSignOn.MembershipWebService;

namespace FENVOZO.Lib.SingleSignOn.RoleWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public class ArrayServiceResponse : ServiceResponseBase {
        
        private object[] dataField;
        
        public object[] Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
}
