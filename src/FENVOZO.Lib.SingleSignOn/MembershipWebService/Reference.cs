//------------------------------------------------------------------------------
// Web-reference client of the sign-on site's MembershipService.asmx, written in the style of
// the generated web-reference code. The provider sets Url before each call.
//------------------------------------------------------------------------------

namespace FENVOZO.Lib.SingleSignOn.MembershipWebService {
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.1433")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="MembershipServiceSoap", Namespace="http://www.integratedwebsystems.com/Services/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResponseBase))]
    public partial class MembershipService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetApplicationName", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetApplicationName(string key) {
            object[] results = this.Invoke("GetApplicationName", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/SetApplicationName", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse SetApplicationName(string key, string value) {
            object[] results = this.Invoke("SetApplicationName", new object[] {
                        key, value});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/ChangePassword", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse ChangePassword(string key, string username, string oldPassword, string newPassword) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        key, username, oldPassword, newPassword});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/ChangePasswordQuestionAndAnswer", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse ChangePasswordQuestionAndAnswer(string key, string username, string password, string newPasswordQuestion, string newPasswordAnswer) {
            object[] results = this.Invoke("ChangePasswordQuestionAndAnswer", new object[] {
                        key, username, password, newPasswordQuestion, newPasswordAnswer});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/CreateUser", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CreateUserServiceResponse CreateUser(string key, string username, string password, string email, string passwordQuestion, string passwordAnswer, bool isApproved, object providerUserKey) {
            object[] results = this.Invoke("CreateUser", new object[] {
                        key, username, password, email, passwordQuestion, passwordAnswer, isApproved, providerUserKey});
            return ((CreateUserServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/DeleteUser", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse DeleteUser(string key, string username, bool deleteAllRelatedData) {
            object[] results = this.Invoke("DeleteUser", new object[] {
                        key, username, deleteAllRelatedData});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetEnablePasswordReset", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetEnablePasswordReset(string key) {
            object[] results = this.Invoke("GetEnablePasswordReset", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetEnablePasswordRetrieval", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetEnablePasswordRetrieval(string key) {
            object[] results = this.Invoke("GetEnablePasswordRetrieval", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/FindUsersByEmail1", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserCollectionServiceResponse FindUsersByEmail1(string key, string emailToMatch, int pageIndex, int pageSize) {
            object[] results = this.Invoke("FindUsersByEmail1", new object[] {
                        key, emailToMatch, pageIndex, pageSize});
            return ((UserCollectionServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/FindUsersByName1", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserCollectionServiceResponse FindUsersByName1(string key, string usernameToMatch, int pageIndex, int pageSize) {
            object[] results = this.Invoke("FindUsersByName1", new object[] {
                        key, usernameToMatch, pageIndex, pageSize});
            return ((UserCollectionServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetAllUsers1", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public UserCollectionServiceResponse GetAllUsers1(string key, int pageIndex, int pageSize) {
            object[] results = this.Invoke("GetAllUsers1", new object[] {
                        key, pageIndex, pageSize});
            return ((UserCollectionServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetNumberOfUsersOnline", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetNumberOfUsersOnline(string key) {
            object[] results = this.Invoke("GetNumberOfUsersOnline", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetPassword", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetPassword(string key, string username, string answer) {
            object[] results = this.Invoke("GetPassword", new object[] {
                        key, username, answer});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetUser2", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MembershipUserServiceResponse GetUser2(string key, string username, bool userIsOnline) {
            object[] results = this.Invoke("GetUser2", new object[] {
                        key, username, userIsOnline});
            return ((MembershipUserServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetUser4", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public MembershipUserServiceResponse GetUser4(string key, object providerUserKey, bool userIsOnline) {
            object[] results = this.Invoke("GetUser4", new object[] {
                        key, providerUserKey, userIsOnline});
            return ((MembershipUserServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetUserNameByEmail", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetUserNameByEmail(string key, string email) {
            object[] results = this.Invoke("GetUserNameByEmail", new object[] {
                        key, email});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetMaxInvalidPasswordAttempts", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetMaxInvalidPasswordAttempts(string key) {
            object[] results = this.Invoke("GetMaxInvalidPasswordAttempts", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetMinRequiredNonAlphanumericCharacters", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetMinRequiredNonAlphanumericCharacters(string key) {
            object[] results = this.Invoke("GetMinRequiredNonAlphanumericCharacters", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetMinRequiredPasswordLength", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetMinRequiredPasswordLength(string key) {
            object[] results = this.Invoke("GetMinRequiredPasswordLength", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetPasswordAttemptWindow", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetPasswordAttemptWindow(string key) {
            object[] results = this.Invoke("GetPasswordAttemptWindow", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/PasswordFormat", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse PasswordFormat(string key) {
            object[] results = this.Invoke("PasswordFormat", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetPasswordStrengthRegularExpression", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetPasswordStrengthRegularExpression(string key) {
            object[] results = this.Invoke("GetPasswordStrengthRegularExpression", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetRequiresQuestionAndAnswer", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetRequiresQuestionAndAnswer(string key) {
            object[] results = this.Invoke("GetRequiresQuestionAndAnswer", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GetRequiresUniqueEmail", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GetRequiresUniqueEmail(string key) {
            object[] results = this.Invoke("GetRequiresUniqueEmail", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/ResetPassword", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse ResetPassword(string key, string username, string answer) {
            object[] results = this.Invoke("ResetPassword", new object[] {
                        key, username, answer});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/UnlockUser", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse UnlockUser(string key, string userName) {
            object[] results = this.Invoke("UnlockUser", new object[] {
                        key, userName});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/UpdateUser", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse UpdateUser(string key, MembershipUserProxy user) {
            object[] results = this.Invoke("UpdateUser", new object[] {
                        key, user});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/ValidateUser", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse ValidateUser(string key, string username, string password) {
            object[] results = this.Invoke("ValidateUser", new object[] {
                        key, username, password});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/GenerateSession", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse GenerateSession(string username, string password) {
            object[] results = this.Invoke("GenerateSession", new object[] {
                        username, password});
            return ((ServiceResponse)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.integratedwebsystems.com/Services/ExpireSession", RequestNamespace="http://www.integratedwebsystems.com/Services/", ResponseNamespace="http://www.integratedwebsystems.com/Services/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ServiceResponse ExpireSession(string key) {
            object[] results = this.Invoke("ExpireSession", new object[] {
                        key});
            return ((ServiceResponse)(results[0]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MembershipUserServiceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UserCollectionServiceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CreateUserServiceResponse))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ServiceResponse))]
    public partial class ServiceResponseBase {
        
        private eResult resultField;
        
        private string messageField;
        
        public eResult Result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string Message {
            get {
                return this.messageField;
            }
            set {
                this.messageField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public enum eResult {
        Unknown,
        Success,
        Error,
        InvalidSession,
        InvalidLogin,
        InvalidRegistration,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public partial class ServiceResponse : ServiceResponseBase {
        
        private object dataField;
        
        public object Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public partial class CreateUserServiceResponse : ServiceResponseBase {
        
        private CreateUserResult dataField;
        
        public CreateUserResult Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public partial class UserCollectionServiceResponse : ServiceResponseBase {
        
        private UserCollectionResult dataField;
        
        public UserCollectionResult Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.1433")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.integratedwebsystems.com/Services/")]
    public partial class MembershipUserServiceResponse : ServiceResponseBase {
        
        private MembershipUserProxy dataField;
        
        public MembershipUserProxy Data {
            get {
                return this.dataField;
            }
            set {
                this.dataField = value;
            }
        }
    }
}
