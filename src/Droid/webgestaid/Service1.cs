#pragma warning disable 1591

namespace GestAIDMobile.Droid.webgestaid {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="Service1Soap", Namespace="http://intranet.homecare.example/service1.asmx")]
    public class Service1 : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback HelloWorldOperationCompleted;
        
        private System.Threading.SendOrPostCallback getmycardOperationCompleted;
        
        private System.Threading.SendOrPostCallback sndtoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ceciestuntestOperationCompleted;
        
        private System.Threading.SendOrPostCallback storeaccountOperationCompleted;
        
        private System.Threading.SendOrPostCallback getactesOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSignalementOperationCompleted;
        
        private System.Threading.SendOrPostCallback majsignalementOperationCompleted;
        
        private System.Threading.SendOrPostCallback majSuivisQOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSuivisQOperationCompleted;
        
        private System.Threading.SendOrPostCallback majSuivisOperationCompleted;
        
        private System.Threading.SendOrPostCallback getSuivisOperationCompleted;
        
        private System.Threading.SendOrPostCallback getactes2OperationCompleted;
        
        private System.Threading.SendOrPostCallback myplanOperationCompleted;
        
        private System.Threading.SendOrPostCallback reinitmyplanOperationCompleted;
        
        private System.Threading.SendOrPostCallback reinitmyclientOperationCompleted;
        
        private System.Threading.SendOrPostCallback myplansupprOperationCompleted;
        
        private System.Threading.SendOrPostCallback mysuivisupprOperationCompleted;
        
        private System.Threading.SendOrPostCallback mysuiviOperationCompleted;
        
        private System.Threading.SendOrPostCallback mysuivicommentaireOperationCompleted;
        
        private System.Threading.SendOrPostCallback myplanactOperationCompleted;
        
        private System.Threading.SendOrPostCallback myplanfmissionOperationCompleted;
        
        private System.Threading.SendOrPostCallback myplanfmissionmodalOperationCompleted;
        
        private System.Threading.SendOrPostCallback myplan2OperationCompleted;
        
        private System.Threading.SendOrPostCallback InscriptionOperationCompleted;
        
        private System.Threading.SendOrPostCallback InscriptionGestaidMobileOperationCompleted;
        
        private System.Threading.SendOrPostCallback getconfigJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback getactesJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback getconfigOperationCompleted;
        
        private System.Threading.SendOrPostCallback getconfigsalarieOperationCompleted;
        
        private System.Threading.SendOrPostCallback getplinverseOperationCompleted;
        
        private System.Threading.SendOrPostCallback getcontactOperationCompleted;
        
        private System.Threading.SendOrPostCallback getcontactJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback getclientOperationCompleted;
        
        private System.Threading.SendOrPostCallback getclientJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback getsalarieOperationCompleted;
        
        private System.Threading.SendOrPostCallback getsmotifsOperationCompleted;
        
        private System.Threading.SendOrPostCallback getsmotifs2OperationCompleted;
        
        private System.Threading.SendOrPostCallback infotelOperationCompleted;
        
        private System.Threading.SendOrPostCallback nettspecOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendmessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendmessage2OperationCompleted;
        
        private System.Threading.SendOrPostCallback sendmessageJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback getmessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback getmessage2OperationCompleted;
        
        private System.Threading.SendOrPostCallback getmessageJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendsoinOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendptsOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendpts2OperationCompleted;
        
        private System.Threading.SendOrPostCallback sendSignalementOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendSuiviOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetconnectedOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendptsJSOperationCompleted;
        
        private System.Threading.SendOrPostCallback sendversionOperationCompleted;
        
        private System.Threading.SendOrPostCallback ACTTGOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public Service1() {
            this.Url = "http://remote.homecare.example/wsssiad/service1.asmx";
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event HelloWorldCompletedEventHandler HelloWorldCompleted;
        
        public event getmycardCompletedEventHandler getmycardCompleted;
        
        public event sndtoCompletedEventHandler sndtoCompleted;
        
        public event ceciestuntestCompletedEventHandler ceciestuntestCompleted;
        
        public event storeaccountCompletedEventHandler storeaccountCompleted;
        
        public event getactesCompletedEventHandler getactesCompleted;
        
        public event getSignalementCompletedEventHandler getSignalementCompleted;
        
        public event majsignalementCompletedEventHandler majsignalementCompleted;
        
        public event majSuivisQCompletedEventHandler majSuivisQCompleted;
        
        public event getSuivisQCompletedEventHandler getSuivisQCompleted;
        
        public event majSuivisCompletedEventHandler majSuivisCompleted;
        
        public event getSuivisCompletedEventHandler getSuivisCompleted;
        
        public event getactes2CompletedEventHandler getactes2Completed;
        
        public event myplanCompletedEventHandler myplanCompleted;
        
        public event reinitmyplanCompletedEventHandler reinitmyplanCompleted;
        
        public event reinitmyclientCompletedEventHandler reinitmyclientCompleted;
        
        public event myplansupprCompletedEventHandler myplansupprCompleted;
        
        public event mysuivisupprCompletedEventHandler mysuivisupprCompleted;
        
        public event mysuiviCompletedEventHandler mysuiviCompleted;
        
        public event mysuivicommentaireCompletedEventHandler mysuivicommentaireCompleted;
        
        public event myplanactCompletedEventHandler myplanactCompleted;
        
        public event myplanfmissionCompletedEventHandler myplanfmissionCompleted;
        
        public event myplanfmissionmodalCompletedEventHandler myplanfmissionmodalCompleted;
        
        public event myplan2CompletedEventHandler myplan2Completed;
        
        public event InscriptionCompletedEventHandler InscriptionCompleted;
        
        public event InscriptionGestaidMobileCompletedEventHandler InscriptionGestaidMobileCompleted;
        
        public event getconfigJSCompletedEventHandler getconfigJSCompleted;
        
        public event getactesJSCompletedEventHandler getactesJSCompleted;
        
        public event getconfigCompletedEventHandler getconfigCompleted;
        
        public event getconfigsalarieCompletedEventHandler getconfigsalarieCompleted;
        
        public event getplinverseCompletedEventHandler getplinverseCompleted;
        
        public event getcontactCompletedEventHandler getcontactCompleted;
        
        public event getcontactJSCompletedEventHandler getcontactJSCompleted;
        
        public event getclientCompletedEventHandler getclientCompleted;
        
        public event getclientJSCompletedEventHandler getclientJSCompleted;
        
        public event getsalarieCompletedEventHandler getsalarieCompleted;
        
        public event getsmotifsCompletedEventHandler getsmotifsCompleted;
        
        public event getsmotifs2CompletedEventHandler getsmotifs2Completed;
        
        public event infotelCompletedEventHandler infotelCompleted;
        
        public event nettspecCompletedEventHandler nettspecCompleted;
        
        public event sendmessageCompletedEventHandler sendmessageCompleted;
        
        public event sendmessage2CompletedEventHandler sendmessage2Completed;
        
        public event sendmessageJSCompletedEventHandler sendmessageJSCompleted;
        
        public event getmessageCompletedEventHandler getmessageCompleted;
        
        public event getmessage2CompletedEventHandler getmessage2Completed;
        
        public event getmessageJSCompletedEventHandler getmessageJSCompleted;
        
        public event sendsoinCompletedEventHandler sendsoinCompleted;
        
        public event sendptsCompletedEventHandler sendptsCompleted;
        
        public event sendpts2CompletedEventHandler sendpts2Completed;
        
        public event sendSignalementCompletedEventHandler sendSignalementCompleted;
        
        public event sendSuiviCompletedEventHandler sendSuiviCompleted;
        
        public event GetconnectedCompletedEventHandler GetconnectedCompleted;
        
        public event sendptsJSCompletedEventHandler sendptsJSCompleted;
        
        public event sendversionCompletedEventHandler sendversionCompleted;
        
        public event ACTTGCompletedEventHandler ACTTGCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/HelloWorld", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string HelloWorld() {
            object[] results = this.Invoke("HelloWorld", new object[0]);
            return ((string)(results[0]));
        }
        
        public void HelloWorldAsync() {
            this.HelloWorldAsync(null);
        }
        
        public void HelloWorldAsync(object userState) {
            if ((this.HelloWorldOperationCompleted == null)) {
                this.HelloWorldOperationCompleted = new System.Threading.SendOrPostCallback(this.OnHelloWorldOperationCompleted);
            }
            this.InvokeAsync("HelloWorld", new object[0], this.HelloWorldOperationCompleted, userState);
        }
        
        private void OnHelloWorldOperationCompleted(object arg) {
            if ((this.HelloWorldCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getmycard", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getmycard(string monid) {
            object[] results = this.Invoke("getmycard", new object[] {
                        monid});
            return ((string)(results[0]));
        }
        
        public void getmycardAsync(string monid) {
            this.getmycardAsync(monid, null);
        }
        
        public void getmycardAsync(string monid, object userState) {
            if ((this.getmycardOperationCompleted == null)) {
                this.getmycardOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetmycardOperationCompleted);
            }
            this.InvokeAsync("getmycard", new object[] {
                        monid}, this.getmycardOperationCompleted, userState);
        }
        
        private void OngetmycardOperationCompleted(object arg) {
            if ((this.getmycardCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getmycardCompleted(this, new getmycardCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sndto", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string sndto(string TextBoxUri, string title, string subtitle) {
            object[] results = this.Invoke("sndto", new object[] {
                        TextBoxUri,
                        title,
                        subtitle});
            return ((string)(results[0]));
        }
        
        public void sndtoAsync(string TextBoxUri, string title, string subtitle) {
            this.sndtoAsync(TextBoxUri, title, subtitle, null);
        }
        
        public void sndtoAsync(string TextBoxUri, string title, string subtitle, object userState) {
            if ((this.sndtoOperationCompleted == null)) {
                this.sndtoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsndtoOperationCompleted);
            }
            this.InvokeAsync("sndto", new object[] {
                        TextBoxUri,
                        title,
                        subtitle}, this.sndtoOperationCompleted, userState);
        }
        
        private void OnsndtoOperationCompleted(object arg) {
            if ((this.sndtoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sndtoCompleted(this, new sndtoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/ceciestuntest", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ceciestuntest(string tplecode, string lien, string tcodestruct) {
            object[] results = this.Invoke("ceciestuntest", new object[] {
                        tplecode,
                        lien,
                        tcodestruct});
            return ((string)(results[0]));
        }
        
        public void ceciestuntestAsync(string tplecode, string lien, string tcodestruct) {
            this.ceciestuntestAsync(tplecode, lien, tcodestruct, null);
        }
        
        public void ceciestuntestAsync(string tplecode, string lien, string tcodestruct, object userState) {
            if ((this.ceciestuntestOperationCompleted == null)) {
                this.ceciestuntestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnceciestuntestOperationCompleted);
            }
            this.InvokeAsync("ceciestuntest", new object[] {
                        tplecode,
                        lien,
                        tcodestruct}, this.ceciestuntestOperationCompleted, userState);
        }
        
        private void OnceciestuntestOperationCompleted(object arg) {
            if ((this.ceciestuntestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ceciestuntestCompleted(this, new ceciestuntestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/storeaccount", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string storeaccount(string tplecode, string lien, string tcodestruct) {
            object[] results = this.Invoke("storeaccount", new object[] {
                        tplecode,
                        lien,
                        tcodestruct});
            return ((string)(results[0]));
        }
        
        public void storeaccountAsync(string tplecode, string lien, string tcodestruct) {
            this.storeaccountAsync(tplecode, lien, tcodestruct, null);
        }
        
        public void storeaccountAsync(string tplecode, string lien, string tcodestruct, object userState) {
            if ((this.storeaccountOperationCompleted == null)) {
                this.storeaccountOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstoreaccountOperationCompleted);
            }
            this.InvokeAsync("storeaccount", new object[] {
                        tplecode,
                        lien,
                        tcodestruct}, this.storeaccountOperationCompleted, userState);
        }
        
        private void OnstoreaccountOperationCompleted(object arg) {
            if ((this.storeaccountCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.storeaccountCompleted(this, new storeaccountCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getactes", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getactes(string codestruct, string monid) {
            object[] results = this.Invoke("getactes", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getactesAsync(string codestruct, string monid) {
            this.getactesAsync(codestruct, monid, null);
        }
        
        public void getactesAsync(string codestruct, string monid, object userState) {
            if ((this.getactesOperationCompleted == null)) {
                this.getactesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetactesOperationCompleted);
            }
            this.InvokeAsync("getactes", new object[] {
                        codestruct,
                        monid}, this.getactesOperationCompleted, userState);
        }
        
        private void OngetactesOperationCompleted(object arg) {
            if ((this.getactesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getactesCompleted(this, new getactesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getSignalement", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getSignalement(string codestruct, string monid) {
            object[] results = this.Invoke("getSignalement", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getSignalementAsync(string codestruct, string monid) {
            this.getSignalementAsync(codestruct, monid, null);
        }
        
        public void getSignalementAsync(string codestruct, string monid, object userState) {
            if ((this.getSignalementOperationCompleted == null)) {
                this.getSignalementOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSignalementOperationCompleted);
            }
            this.InvokeAsync("getSignalement", new object[] {
                        codestruct,
                        monid}, this.getSignalementOperationCompleted, userState);
        }
        
        private void OngetSignalementOperationCompleted(object arg) {
            if ((this.getSignalementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSignalementCompleted(this, new getSignalementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/majsignalement", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string majsignalement(string codestruct, string monid, string codesal) {
            object[] results = this.Invoke("majsignalement", new object[] {
                        codestruct,
                        monid,
                        codesal});
            return ((string)(results[0]));
        }
        
        public void majsignalementAsync(string codestruct, string monid, string codesal) {
            this.majsignalementAsync(codestruct, monid, codesal, null);
        }
        
        public void majsignalementAsync(string codestruct, string monid, string codesal, object userState) {
            if ((this.majsignalementOperationCompleted == null)) {
                this.majsignalementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmajsignalementOperationCompleted);
            }
            this.InvokeAsync("majsignalement", new object[] {
                        codestruct,
                        monid,
                        codesal}, this.majsignalementOperationCompleted, userState);
        }
        
        private void OnmajsignalementOperationCompleted(object arg) {
            if ((this.majsignalementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.majsignalementCompleted(this, new majsignalementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/majSuivisQ", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string majSuivisQ(string codestruct, string monid) {
            object[] results = this.Invoke("majSuivisQ", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void majSuivisQAsync(string codestruct, string monid) {
            this.majSuivisQAsync(codestruct, monid, null);
        }
        
        public void majSuivisQAsync(string codestruct, string monid, object userState) {
            if ((this.majSuivisQOperationCompleted == null)) {
                this.majSuivisQOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmajSuivisQOperationCompleted);
            }
            this.InvokeAsync("majSuivisQ", new object[] {
                        codestruct,
                        monid}, this.majSuivisQOperationCompleted, userState);
        }
        
        private void OnmajSuivisQOperationCompleted(object arg) {
            if ((this.majSuivisQCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.majSuivisQCompleted(this, new majSuivisQCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getSuivisQ", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getSuivisQ(string codestruct, string monid) {
            object[] results = this.Invoke("getSuivisQ", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getSuivisQAsync(string codestruct, string monid) {
            this.getSuivisQAsync(codestruct, monid, null);
        }
        
        public void getSuivisQAsync(string codestruct, string monid, object userState) {
            if ((this.getSuivisQOperationCompleted == null)) {
                this.getSuivisQOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSuivisQOperationCompleted);
            }
            this.InvokeAsync("getSuivisQ", new object[] {
                        codestruct,
                        monid}, this.getSuivisQOperationCompleted, userState);
        }
        
        private void OngetSuivisQOperationCompleted(object arg) {
            if ((this.getSuivisQCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSuivisQCompleted(this, new getSuivisQCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/majSuivis", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string majSuivis(string codestruct, string monid) {
            object[] results = this.Invoke("majSuivis", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void majSuivisAsync(string codestruct, string monid) {
            this.majSuivisAsync(codestruct, monid, null);
        }
        
        public void majSuivisAsync(string codestruct, string monid, object userState) {
            if ((this.majSuivisOperationCompleted == null)) {
                this.majSuivisOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmajSuivisOperationCompleted);
            }
            this.InvokeAsync("majSuivis", new object[] {
                        codestruct,
                        monid}, this.majSuivisOperationCompleted, userState);
        }
        
        private void OnmajSuivisOperationCompleted(object arg) {
            if ((this.majSuivisCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.majSuivisCompleted(this, new majSuivisCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getSuivis", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getSuivis(string codestruct, string monid) {
            object[] results = this.Invoke("getSuivis", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getSuivisAsync(string codestruct, string monid) {
            this.getSuivisAsync(codestruct, monid, null);
        }
        
        public void getSuivisAsync(string codestruct, string monid, object userState) {
            if ((this.getSuivisOperationCompleted == null)) {
                this.getSuivisOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSuivisOperationCompleted);
            }
            this.InvokeAsync("getSuivis", new object[] {
                        codestruct,
                        monid}, this.getSuivisOperationCompleted, userState);
        }
        
        private void OngetSuivisOperationCompleted(object arg) {
            if ((this.getSuivisCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSuivisCompleted(this, new getSuivisCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getactes2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getactes2(string codestruct, string monid, string monsal) {
            object[] results = this.Invoke("getactes2", new object[] {
                        codestruct,
                        monid,
                        monsal});
            return ((string)(results[0]));
        }
        
        public void getactes2Async(string codestruct, string monid, string monsal) {
            this.getactes2Async(codestruct, monid, monsal, null);
        }
        
        public void getactes2Async(string codestruct, string monid, string monsal, object userState) {
            if ((this.getactes2OperationCompleted == null)) {
                this.getactes2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetactes2OperationCompleted);
            }
            this.InvokeAsync("getactes2", new object[] {
                        codestruct,
                        monid,
                        monsal}, this.getactes2OperationCompleted, userState);
        }
        
        private void Ongetactes2OperationCompleted(object arg) {
            if ((this.getactes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getactes2Completed(this, new getactes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplan", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplan(string codestruct, string monid, string tmoi) {
            object[] results = this.Invoke("myplan", new object[] {
                        codestruct,
                        monid,
                        tmoi});
            return ((string)(results[0]));
        }
        
        public void myplanAsync(string codestruct, string monid, string tmoi) {
            this.myplanAsync(codestruct, monid, tmoi, null);
        }
        
        public void myplanAsync(string codestruct, string monid, string tmoi, object userState) {
            if ((this.myplanOperationCompleted == null)) {
                this.myplanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmyplanOperationCompleted);
            }
            this.InvokeAsync("myplan", new object[] {
                        codestruct,
                        monid,
                        tmoi}, this.myplanOperationCompleted, userState);
        }
        
        private void OnmyplanOperationCompleted(object arg) {
            if ((this.myplanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplanCompleted(this, new myplanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/reinitmyplan", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string reinitmyplan(string codestruct, string monid) {
            object[] results = this.Invoke("reinitmyplan", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void reinitmyplanAsync(string codestruct, string monid) {
            this.reinitmyplanAsync(codestruct, monid, null);
        }
        
        public void reinitmyplanAsync(string codestruct, string monid, object userState) {
            if ((this.reinitmyplanOperationCompleted == null)) {
                this.reinitmyplanOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreinitmyplanOperationCompleted);
            }
            this.InvokeAsync("reinitmyplan", new object[] {
                        codestruct,
                        monid}, this.reinitmyplanOperationCompleted, userState);
        }
        
        private void OnreinitmyplanOperationCompleted(object arg) {
            if ((this.reinitmyplanCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.reinitmyplanCompleted(this, new reinitmyplanCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/reinitmyclient", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string reinitmyclient(string codestruct, string monid) {
            object[] results = this.Invoke("reinitmyclient", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void reinitmyclientAsync(string codestruct, string monid) {
            this.reinitmyclientAsync(codestruct, monid, null);
        }
        
        public void reinitmyclientAsync(string codestruct, string monid, object userState) {
            if ((this.reinitmyclientOperationCompleted == null)) {
                this.reinitmyclientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreinitmyclientOperationCompleted);
            }
            this.InvokeAsync("reinitmyclient", new object[] {
                        codestruct,
                        monid}, this.reinitmyclientOperationCompleted, userState);
        }
        
        private void OnreinitmyclientOperationCompleted(object arg) {
            if ((this.reinitmyclientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.reinitmyclientCompleted(this, new reinitmyclientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplansuppr", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplansuppr(string codestruct, string monid, string tmoi) {
            object[] results = this.Invoke("myplansuppr", new object[] {
                        codestruct,
                        monid,
                        tmoi});
            return ((string)(results[0]));
        }
        
        public void myplansupprAsync(string codestruct, string monid, string tmoi) {
            this.myplansupprAsync(codestruct, monid, tmoi, null);
        }
        
        public void myplansupprAsync(string codestruct, string monid, string tmoi, object userState) {
            if ((this.myplansupprOperationCompleted == null)) {
                this.myplansupprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmyplansupprOperationCompleted);
            }
            this.InvokeAsync("myplansuppr", new object[] {
                        codestruct,
                        monid,
                        tmoi}, this.myplansupprOperationCompleted, userState);
        }
        
        private void OnmyplansupprOperationCompleted(object arg) {
            if ((this.myplansupprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplansupprCompleted(this, new myplansupprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/mysuivisuppr", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string mysuivisuppr(string codestruct, string monid) {
            object[] results = this.Invoke("mysuivisuppr", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void mysuivisupprAsync(string codestruct, string monid) {
            this.mysuivisupprAsync(codestruct, monid, null);
        }
        
        public void mysuivisupprAsync(string codestruct, string monid, object userState) {
            if ((this.mysuivisupprOperationCompleted == null)) {
                this.mysuivisupprOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmysuivisupprOperationCompleted);
            }
            this.InvokeAsync("mysuivisuppr", new object[] {
                        codestruct,
                        monid}, this.mysuivisupprOperationCompleted, userState);
        }
        
        private void OnmysuivisupprOperationCompleted(object arg) {
            if ((this.mysuivisupprCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mysuivisupprCompleted(this, new mysuivisupprCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/mysuivi", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string mysuivi(string codestruct, string monid) {
            object[] results = this.Invoke("mysuivi", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void mysuiviAsync(string codestruct, string monid) {
            this.mysuiviAsync(codestruct, monid, null);
        }
        
        public void mysuiviAsync(string codestruct, string monid, object userState) {
            if ((this.mysuiviOperationCompleted == null)) {
                this.mysuiviOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmysuiviOperationCompleted);
            }
            this.InvokeAsync("mysuivi", new object[] {
                        codestruct,
                        monid}, this.mysuiviOperationCompleted, userState);
        }
        
        private void OnmysuiviOperationCompleted(object arg) {
            if ((this.mysuiviCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mysuiviCompleted(this, new mysuiviCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/mysuivicommentaire", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string mysuivicommentaire(string codestruct, string monid) {
            object[] results = this.Invoke("mysuivicommentaire", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void mysuivicommentaireAsync(string codestruct, string monid) {
            this.mysuivicommentaireAsync(codestruct, monid, null);
        }
        
        public void mysuivicommentaireAsync(string codestruct, string monid, object userState) {
            if ((this.mysuivicommentaireOperationCompleted == null)) {
                this.mysuivicommentaireOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmysuivicommentaireOperationCompleted);
            }
            this.InvokeAsync("mysuivicommentaire", new object[] {
                        codestruct,
                        monid}, this.mysuivicommentaireOperationCompleted, userState);
        }
        
        private void OnmysuivicommentaireOperationCompleted(object arg) {
            if ((this.mysuivicommentaireCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.mysuivicommentaireCompleted(this, new mysuivicommentaireCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplanact", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplanact(string codestruct, string monid, string tmoi) {
            object[] results = this.Invoke("myplanact", new object[] {
                        codestruct,
                        monid,
                        tmoi});
            return ((string)(results[0]));
        }
        
        public void myplanactAsync(string codestruct, string monid, string tmoi) {
            this.myplanactAsync(codestruct, monid, tmoi, null);
        }
        
        public void myplanactAsync(string codestruct, string monid, string tmoi, object userState) {
            if ((this.myplanactOperationCompleted == null)) {
                this.myplanactOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmyplanactOperationCompleted);
            }
            this.InvokeAsync("myplanact", new object[] {
                        codestruct,
                        monid,
                        tmoi}, this.myplanactOperationCompleted, userState);
        }
        
        private void OnmyplanactOperationCompleted(object arg) {
            if ((this.myplanactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplanactCompleted(this, new myplanactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplanfmission", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplanfmission(string codestruct, string monid, string tmoi) {
            object[] results = this.Invoke("myplanfmission", new object[] {
                        codestruct,
                        monid,
                        tmoi});
            return ((string)(results[0]));
        }
        
        public void myplanfmissionAsync(string codestruct, string monid, string tmoi) {
            this.myplanfmissionAsync(codestruct, monid, tmoi, null);
        }
        
        public void myplanfmissionAsync(string codestruct, string monid, string tmoi, object userState) {
            if ((this.myplanfmissionOperationCompleted == null)) {
                this.myplanfmissionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmyplanfmissionOperationCompleted);
            }
            this.InvokeAsync("myplanfmission", new object[] {
                        codestruct,
                        monid,
                        tmoi}, this.myplanfmissionOperationCompleted, userState);
        }
        
        private void OnmyplanfmissionOperationCompleted(object arg) {
            if ((this.myplanfmissionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplanfmissionCompleted(this, new myplanfmissionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplanfmissionmodal", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplanfmissionmodal(string codestruct, string monid, string tmoi, string cli) {
            object[] results = this.Invoke("myplanfmissionmodal", new object[] {
                        codestruct,
                        monid,
                        tmoi,
                        cli});
            return ((string)(results[0]));
        }
        
        public void myplanfmissionmodalAsync(string codestruct, string monid, string tmoi, string cli) {
            this.myplanfmissionmodalAsync(codestruct, monid, tmoi, cli, null);
        }
        
        public void myplanfmissionmodalAsync(string codestruct, string monid, string tmoi, string cli, object userState) {
            if ((this.myplanfmissionmodalOperationCompleted == null)) {
                this.myplanfmissionmodalOperationCompleted = new System.Threading.SendOrPostCallback(this.OnmyplanfmissionmodalOperationCompleted);
            }
            this.InvokeAsync("myplanfmissionmodal", new object[] {
                        codestruct,
                        monid,
                        tmoi,
                        cli}, this.myplanfmissionmodalOperationCompleted, userState);
        }
        
        private void OnmyplanfmissionmodalOperationCompleted(object arg) {
            if ((this.myplanfmissionmodalCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplanfmissionmodalCompleted(this, new myplanfmissionmodalCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/myplan2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string myplan2(string codestruct, string monid, string tmoi) {
            object[] results = this.Invoke("myplan2", new object[] {
                        codestruct,
                        monid,
                        tmoi});
            return ((string)(results[0]));
        }
        
        public void myplan2Async(string codestruct, string monid, string tmoi) {
            this.myplan2Async(codestruct, monid, tmoi, null);
        }
        
        public void myplan2Async(string codestruct, string monid, string tmoi, object userState) {
            if ((this.myplan2OperationCompleted == null)) {
                this.myplan2OperationCompleted = new System.Threading.SendOrPostCallback(this.Onmyplan2OperationCompleted);
            }
            this.InvokeAsync("myplan2", new object[] {
                        codestruct,
                        monid,
                        tmoi}, this.myplan2OperationCompleted, userState);
        }
        
        private void Onmyplan2OperationCompleted(object arg) {
            if ((this.myplan2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.myplan2Completed(this, new myplan2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/Inscription", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Inscription(string codestruct, string monid, string nomsal, string prenomsal, string profession, string cp, string ville, string mobile, string fixe, string mail, string adeli) {
            object[] results = this.Invoke("Inscription", new object[] {
                        codestruct,
                        monid,
                        nomsal,
                        prenomsal,
                        profession,
                        cp,
                        ville,
                        mobile,
                        fixe,
                        mail,
                        adeli});
            return ((string)(results[0]));
        }
        
        public void InscriptionAsync(string codestruct, string monid, string nomsal, string prenomsal, string profession, string cp, string ville, string mobile, string fixe, string mail, string adeli) {
            this.InscriptionAsync(codestruct, monid, nomsal, prenomsal, profession, cp, ville, mobile, fixe, mail, adeli, null);
        }
        
        public void InscriptionAsync(string codestruct, string monid, string nomsal, string prenomsal, string profession, string cp, string ville, string mobile, string fixe, string mail, string adeli, object userState) {
            if ((this.InscriptionOperationCompleted == null)) {
                this.InscriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInscriptionOperationCompleted);
            }
            this.InvokeAsync("Inscription", new object[] {
                        codestruct,
                        monid,
                        nomsal,
                        prenomsal,
                        profession,
                        cp,
                        ville,
                        mobile,
                        fixe,
                        mail,
                        adeli}, this.InscriptionOperationCompleted, userState);
        }
        
        private void OnInscriptionOperationCompleted(object arg) {
            if ((this.InscriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InscriptionCompleted(this, new InscriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/InscriptionGestaidMobile", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InscriptionGestaidMobile(string codestruct, string monid) {
            object[] results = this.Invoke("InscriptionGestaidMobile", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void InscriptionGestaidMobileAsync(string codestruct, string monid) {
            this.InscriptionGestaidMobileAsync(codestruct, monid, null);
        }
        
        public void InscriptionGestaidMobileAsync(string codestruct, string monid, object userState) {
            if ((this.InscriptionGestaidMobileOperationCompleted == null)) {
                this.InscriptionGestaidMobileOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInscriptionGestaidMobileOperationCompleted);
            }
            this.InvokeAsync("InscriptionGestaidMobile", new object[] {
                        codestruct,
                        monid}, this.InscriptionGestaidMobileOperationCompleted, userState);
        }
        
        private void OnInscriptionGestaidMobileOperationCompleted(object arg) {
            if ((this.InscriptionGestaidMobileCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InscriptionGestaidMobileCompleted(this, new InscriptionGestaidMobileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getconfigJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getconfigJS(string codestruct, string monid) {
            object[] results = this.Invoke("getconfigJS", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getconfigJSAsync(string codestruct, string monid) {
            this.getconfigJSAsync(codestruct, monid, null);
        }
        
        public void getconfigJSAsync(string codestruct, string monid, object userState) {
            if ((this.getconfigJSOperationCompleted == null)) {
                this.getconfigJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetconfigJSOperationCompleted);
            }
            this.InvokeAsync("getconfigJS", new object[] {
                        codestruct,
                        monid}, this.getconfigJSOperationCompleted, userState);
        }
        
        private void OngetconfigJSOperationCompleted(object arg) {
            if ((this.getconfigJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getconfigJSCompleted(this, new getconfigJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getactesJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getactesJS(string codestruct, string monid, string actionAouS) {
            object[] results = this.Invoke("getactesJS", new object[] {
                        codestruct,
                        monid,
                        actionAouS});
            return ((string)(results[0]));
        }
        
        public void getactesJSAsync(string codestruct, string monid, string actionAouS) {
            this.getactesJSAsync(codestruct, monid, actionAouS, null);
        }
        
        public void getactesJSAsync(string codestruct, string monid, string actionAouS, object userState) {
            if ((this.getactesJSOperationCompleted == null)) {
                this.getactesJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetactesJSOperationCompleted);
            }
            this.InvokeAsync("getactesJS", new object[] {
                        codestruct,
                        monid,
                        actionAouS}, this.getactesJSOperationCompleted, userState);
        }
        
        private void OngetactesJSOperationCompleted(object arg) {
            if ((this.getactesJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getactesJSCompleted(this, new getactesJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getconfig", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getconfig(string codestruct, string monid) {
            object[] results = this.Invoke("getconfig", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getconfigAsync(string codestruct, string monid) {
            this.getconfigAsync(codestruct, monid, null);
        }
        
        public void getconfigAsync(string codestruct, string monid, object userState) {
            if ((this.getconfigOperationCompleted == null)) {
                this.getconfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetconfigOperationCompleted);
            }
            this.InvokeAsync("getconfig", new object[] {
                        codestruct,
                        monid}, this.getconfigOperationCompleted, userState);
        }
        
        private void OngetconfigOperationCompleted(object arg) {
            if ((this.getconfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getconfigCompleted(this, new getconfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getconfigsalarie", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getconfigsalarie(string codestruct, string monid, string monsal) {
            object[] results = this.Invoke("getconfigsalarie", new object[] {
                        codestruct,
                        monid,
                        monsal});
            return ((string)(results[0]));
        }
        
        public void getconfigsalarieAsync(string codestruct, string monid, string monsal) {
            this.getconfigsalarieAsync(codestruct, monid, monsal, null);
        }
        
        public void getconfigsalarieAsync(string codestruct, string monid, string monsal, object userState) {
            if ((this.getconfigsalarieOperationCompleted == null)) {
                this.getconfigsalarieOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetconfigsalarieOperationCompleted);
            }
            this.InvokeAsync("getconfigsalarie", new object[] {
                        codestruct,
                        monid,
                        monsal}, this.getconfigsalarieOperationCompleted, userState);
        }
        
        private void OngetconfigsalarieOperationCompleted(object arg) {
            if ((this.getconfigsalarieCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getconfigsalarieCompleted(this, new getconfigsalarieCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getplinverse", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getplinverse(string codestruct, string monid, string monclient) {
            object[] results = this.Invoke("getplinverse", new object[] {
                        codestruct,
                        monid,
                        monclient});
            return ((string)(results[0]));
        }
        
        public void getplinverseAsync(string codestruct, string monid, string monclient) {
            this.getplinverseAsync(codestruct, monid, monclient, null);
        }
        
        public void getplinverseAsync(string codestruct, string monid, string monclient, object userState) {
            if ((this.getplinverseOperationCompleted == null)) {
                this.getplinverseOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetplinverseOperationCompleted);
            }
            this.InvokeAsync("getplinverse", new object[] {
                        codestruct,
                        monid,
                        monclient}, this.getplinverseOperationCompleted, userState);
        }
        
        private void OngetplinverseOperationCompleted(object arg) {
            if ((this.getplinverseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getplinverseCompleted(this, new getplinverseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getcontact", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getcontact(string codestruct, string monid, string monsal) {
            object[] results = this.Invoke("getcontact", new object[] {
                        codestruct,
                        monid,
                        monsal});
            return ((string)(results[0]));
        }
        
        public void getcontactAsync(string codestruct, string monid, string monsal) {
            this.getcontactAsync(codestruct, monid, monsal, null);
        }
        
        public void getcontactAsync(string codestruct, string monid, string monsal, object userState) {
            if ((this.getcontactOperationCompleted == null)) {
                this.getcontactOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetcontactOperationCompleted);
            }
            this.InvokeAsync("getcontact", new object[] {
                        codestruct,
                        monid,
                        monsal}, this.getcontactOperationCompleted, userState);
        }
        
        private void OngetcontactOperationCompleted(object arg) {
            if ((this.getcontactCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getcontactCompleted(this, new getcontactCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getcontactJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getcontactJS(string codestruct, string monid, string action) {
            object[] results = this.Invoke("getcontactJS", new object[] {
                        codestruct,
                        monid,
                        action});
            return ((string)(results[0]));
        }
        
        public void getcontactJSAsync(string codestruct, string monid, string action) {
            this.getcontactJSAsync(codestruct, monid, action, null);
        }
        
        public void getcontactJSAsync(string codestruct, string monid, string action, object userState) {
            if ((this.getcontactJSOperationCompleted == null)) {
                this.getcontactJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetcontactJSOperationCompleted);
            }
            this.InvokeAsync("getcontactJS", new object[] {
                        codestruct,
                        monid,
                        action}, this.getcontactJSOperationCompleted, userState);
        }
        
        private void OngetcontactJSOperationCompleted(object arg) {
            if ((this.getcontactJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getcontactJSCompleted(this, new getcontactJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getclient", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getclient(string codestruct, string monid) {
            object[] results = this.Invoke("getclient", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getclientAsync(string codestruct, string monid) {
            this.getclientAsync(codestruct, monid, null);
        }
        
        public void getclientAsync(string codestruct, string monid, object userState) {
            if ((this.getclientOperationCompleted == null)) {
                this.getclientOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetclientOperationCompleted);
            }
            this.InvokeAsync("getclient", new object[] {
                        codestruct,
                        monid}, this.getclientOperationCompleted, userState);
        }
        
        private void OngetclientOperationCompleted(object arg) {
            if ((this.getclientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getclientCompleted(this, new getclientCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getclientJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getclientJS(string codestruct, string monid, string actions) {
            object[] results = this.Invoke("getclientJS", new object[] {
                        codestruct,
                        monid,
                        actions});
            return ((string)(results[0]));
        }
        
        public void getclientJSAsync(string codestruct, string monid, string actions) {
            this.getclientJSAsync(codestruct, monid, actions, null);
        }
        
        public void getclientJSAsync(string codestruct, string monid, string actions, object userState) {
            if ((this.getclientJSOperationCompleted == null)) {
                this.getclientJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetclientJSOperationCompleted);
            }
            this.InvokeAsync("getclientJS", new object[] {
                        codestruct,
                        monid,
                        actions}, this.getclientJSOperationCompleted, userState);
        }
        
        private void OngetclientJSOperationCompleted(object arg) {
            if ((this.getclientJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getclientJSCompleted(this, new getclientJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getsalarie", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getsalarie(string codestruct, string monid) {
            object[] results = this.Invoke("getsalarie", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getsalarieAsync(string codestruct, string monid) {
            this.getsalarieAsync(codestruct, monid, null);
        }
        
        public void getsalarieAsync(string codestruct, string monid, object userState) {
            if ((this.getsalarieOperationCompleted == null)) {
                this.getsalarieOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetsalarieOperationCompleted);
            }
            this.InvokeAsync("getsalarie", new object[] {
                        codestruct,
                        monid}, this.getsalarieOperationCompleted, userState);
        }
        
        private void OngetsalarieOperationCompleted(object arg) {
            if ((this.getsalarieCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getsalarieCompleted(this, new getsalarieCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getsmotifs", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getsmotifs(string codestruct, string monid) {
            object[] results = this.Invoke("getsmotifs", new object[] {
                        codestruct,
                        monid});
            return ((string)(results[0]));
        }
        
        public void getsmotifsAsync(string codestruct, string monid) {
            this.getsmotifsAsync(codestruct, monid, null);
        }
        
        public void getsmotifsAsync(string codestruct, string monid, object userState) {
            if ((this.getsmotifsOperationCompleted == null)) {
                this.getsmotifsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetsmotifsOperationCompleted);
            }
            this.InvokeAsync("getsmotifs", new object[] {
                        codestruct,
                        monid}, this.getsmotifsOperationCompleted, userState);
        }
        
        private void OngetsmotifsOperationCompleted(object arg) {
            if ((this.getsmotifsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getsmotifsCompleted(this, new getsmotifsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getsmotifs2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getsmotifs2(string codestruct, string monid, string sal) {
            object[] results = this.Invoke("getsmotifs2", new object[] {
                        codestruct,
                        monid,
                        sal});
            return ((string)(results[0]));
        }
        
        public void getsmotifs2Async(string codestruct, string monid, string sal) {
            this.getsmotifs2Async(codestruct, monid, sal, null);
        }
        
        public void getsmotifs2Async(string codestruct, string monid, string sal, object userState) {
            if ((this.getsmotifs2OperationCompleted == null)) {
                this.getsmotifs2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetsmotifs2OperationCompleted);
            }
            this.InvokeAsync("getsmotifs2", new object[] {
                        codestruct,
                        monid,
                        sal}, this.getsmotifs2OperationCompleted, userState);
        }
        
        private void Ongetsmotifs2OperationCompleted(object arg) {
            if ((this.getsmotifs2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getsmotifs2Completed(this, new getsmotifs2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/infotel", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string infotel(string codestruct, string monid, string monmatricule, string datemobil, double lat, double longi) {
            object[] results = this.Invoke("infotel", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        datemobil,
                        lat,
                        longi});
            return ((string)(results[0]));
        }
        
        public void infotelAsync(string codestruct, string monid, string monmatricule, string datemobil, double lat, double longi) {
            this.infotelAsync(codestruct, monid, monmatricule, datemobil, lat, longi, null);
        }
        
        public void infotelAsync(string codestruct, string monid, string monmatricule, string datemobil, double lat, double longi, object userState) {
            if ((this.infotelOperationCompleted == null)) {
                this.infotelOperationCompleted = new System.Threading.SendOrPostCallback(this.OninfotelOperationCompleted);
            }
            this.InvokeAsync("infotel", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        datemobil,
                        lat,
                        longi}, this.infotelOperationCompleted, userState);
        }
        
        private void OninfotelOperationCompleted(object arg) {
            if ((this.infotelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.infotelCompleted(this, new infotelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/nettspec", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string nettspec(string codestruct, string telid) {
            object[] results = this.Invoke("nettspec", new object[] {
                        codestruct,
                        telid});
            return ((string)(results[0]));
        }
        
        public void nettspecAsync(string codestruct, string telid) {
            this.nettspecAsync(codestruct, telid, null);
        }
        
        public void nettspecAsync(string codestruct, string telid, object userState) {
            if ((this.nettspecOperationCompleted == null)) {
                this.nettspecOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnettspecOperationCompleted);
            }
            this.InvokeAsync("nettspec", new object[] {
                        codestruct,
                        telid}, this.nettspecOperationCompleted, userState);
        }
        
        private void OnnettspecOperationCompleted(object arg) {
            if ((this.nettspecCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.nettspecCompleted(this, new nettspecCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendmessage", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string sendmessage(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages) {
            object[] results = this.Invoke("sendmessage", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages});
            return ((string)(results[0]));
        }
        
        public void sendmessageAsync(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages) {
            this.sendmessageAsync(codestruct, monid, monmatricule, destinatairespasutilise, stringmessages, null);
        }
        
        public void sendmessageAsync(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, object userState) {
            if ((this.sendmessageOperationCompleted == null)) {
                this.sendmessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendmessageOperationCompleted);
            }
            this.InvokeAsync("sendmessage", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages}, this.sendmessageOperationCompleted, userState);
        }
        
        private void OnsendmessageOperationCompleted(object arg) {
            if ((this.sendmessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendmessageCompleted(this, new sendmessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendmessage2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string sendmessage2(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel) {
            object[] results = this.Invoke("sendmessage2", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages,
                        bitrappel,
                        motifrappel});
            return ((string)(results[0]));
        }
        
        public void sendmessage2Async(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel) {
            this.sendmessage2Async(codestruct, monid, monmatricule, destinatairespasutilise, stringmessages, bitrappel, motifrappel, null);
        }
        
        public void sendmessage2Async(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel, object userState) {
            if ((this.sendmessage2OperationCompleted == null)) {
                this.sendmessage2OperationCompleted = new System.Threading.SendOrPostCallback(this.Onsendmessage2OperationCompleted);
            }
            this.InvokeAsync("sendmessage2", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages,
                        bitrappel,
                        motifrappel}, this.sendmessage2OperationCompleted, userState);
        }
        
        private void Onsendmessage2OperationCompleted(object arg) {
            if ((this.sendmessage2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendmessage2Completed(this, new sendmessage2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendmessageJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string sendmessageJS(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel, System.DateTime datesend) {
            object[] results = this.Invoke("sendmessageJS", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages,
                        bitrappel,
                        motifrappel,
                        datesend});
            return ((string)(results[0]));
        }
        
        public void sendmessageJSAsync(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel, System.DateTime datesend) {
            this.sendmessageJSAsync(codestruct, monid, monmatricule, destinatairespasutilise, stringmessages, bitrappel, motifrappel, datesend, null);
        }
        
        public void sendmessageJSAsync(string codestruct, string monid, string monmatricule, string destinatairespasutilise, string stringmessages, bool bitrappel, int motifrappel, System.DateTime datesend, object userState) {
            if ((this.sendmessageJSOperationCompleted == null)) {
                this.sendmessageJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendmessageJSOperationCompleted);
            }
            this.InvokeAsync("sendmessageJS", new object[] {
                        codestruct,
                        monid,
                        monmatricule,
                        destinatairespasutilise,
                        stringmessages,
                        bitrappel,
                        motifrappel,
                        datesend}, this.sendmessageJSOperationCompleted, userState);
        }
        
        private void OnsendmessageJSOperationCompleted(object arg) {
            if ((this.sendmessageJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendmessageJSCompleted(this, new sendmessageJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getmessage", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getmessage(string codestruct, string monid, string monmatricule) {
            object[] results = this.Invoke("getmessage", new object[] {
                        codestruct,
                        monid,
                        monmatricule});
            return ((string)(results[0]));
        }
        
        public void getmessageAsync(string codestruct, string monid, string monmatricule) {
            this.getmessageAsync(codestruct, monid, monmatricule, null);
        }
        
        public void getmessageAsync(string codestruct, string monid, string monmatricule, object userState) {
            if ((this.getmessageOperationCompleted == null)) {
                this.getmessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetmessageOperationCompleted);
            }
            this.InvokeAsync("getmessage", new object[] {
                        codestruct,
                        monid,
                        monmatricule}, this.getmessageOperationCompleted, userState);
        }
        
        private void OngetmessageOperationCompleted(object arg) {
            if ((this.getmessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getmessageCompleted(this, new getmessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getmessage2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getmessage2(string codestruct, string monid, string monmatricule) {
            object[] results = this.Invoke("getmessage2", new object[] {
                        codestruct,
                        monid,
                        monmatricule});
            return ((string)(results[0]));
        }
        
        public void getmessage2Async(string codestruct, string monid, string monmatricule) {
            this.getmessage2Async(codestruct, monid, monmatricule, null);
        }
        
        public void getmessage2Async(string codestruct, string monid, string monmatricule, object userState) {
            if ((this.getmessage2OperationCompleted == null)) {
                this.getmessage2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetmessage2OperationCompleted);
            }
            this.InvokeAsync("getmessage2", new object[] {
                        codestruct,
                        monid,
                        monmatricule}, this.getmessage2OperationCompleted, userState);
        }
        
        private void Ongetmessage2OperationCompleted(object arg) {
            if ((this.getmessage2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getmessage2Completed(this, new getmessage2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/getmessageJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string getmessageJS(string codestruct, string monid, string monmatricule) {
            object[] results = this.Invoke("getmessageJS", new object[] {
                        codestruct,
                        monid,
                        monmatricule});
            return ((string)(results[0]));
        }
        
        public void getmessageJSAsync(string codestruct, string monid, string monmatricule) {
            this.getmessageJSAsync(codestruct, monid, monmatricule, null);
        }
        
        public void getmessageJSAsync(string codestruct, string monid, string monmatricule, object userState) {
            if ((this.getmessageJSOperationCompleted == null)) {
                this.getmessageJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetmessageJSOperationCompleted);
            }
            this.InvokeAsync("getmessageJS", new object[] {
                        codestruct,
                        monid,
                        monmatricule}, this.getmessageJSOperationCompleted, userState);
        }
        
        private void OngetmessageJSOperationCompleted(object arg) {
            if ((this.getmessageJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getmessageJSCompleted(this, new getmessageJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendsoin", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendsoin(string codestruct, string monid, string soins) {
            object[] results = this.Invoke("sendsoin", new object[] {
                        codestruct,
                        monid,
                        soins});
            return ((int)(results[0]));
        }
        
        public void sendsoinAsync(string codestruct, string monid, string soins) {
            this.sendsoinAsync(codestruct, monid, soins, null);
        }
        
        public void sendsoinAsync(string codestruct, string monid, string soins, object userState) {
            if ((this.sendsoinOperationCompleted == null)) {
                this.sendsoinOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendsoinOperationCompleted);
            }
            this.InvokeAsync("sendsoin", new object[] {
                        codestruct,
                        monid,
                        soins}, this.sendsoinOperationCompleted, userState);
        }
        
        private void OnsendsoinOperationCompleted(object arg) {
            if ((this.sendsoinCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendsoinCompleted(this, new sendsoinCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendpts", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendpts(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes) {
            object[] results = this.Invoke("sendpts", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        datept,
                        typept,
                        actes});
            return ((int)(results[0]));
        }
        
        public void sendptsAsync(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes) {
            this.sendptsAsync(codestruct, monid, tplacode, tplecode, datept, typept, actes, null);
        }
        
        public void sendptsAsync(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, object userState) {
            if ((this.sendptsOperationCompleted == null)) {
                this.sendptsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendptsOperationCompleted);
            }
            this.InvokeAsync("sendpts", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        datept,
                        typept,
                        actes}, this.sendptsOperationCompleted, userState);
        }
        
        private void OnsendptsOperationCompleted(object arg) {
            if ((this.sendptsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendptsCompleted(this, new sendptsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendpts2", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendpts2(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, decimal tlat, decimal tlong) {
            object[] results = this.Invoke("sendpts2", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        datept,
                        typept,
                        actes,
                        tlat,
                        tlong});
            return ((int)(results[0]));
        }
        
        public void sendpts2Async(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, decimal tlat, decimal tlong) {
            this.sendpts2Async(codestruct, monid, tplacode, tplecode, datept, typept, actes, tlat, tlong, null);
        }
        
        public void sendpts2Async(string codestruct, string monid, string tplacode, string tplecode, string datept, string typept, string actes, decimal tlat, decimal tlong, object userState) {
            if ((this.sendpts2OperationCompleted == null)) {
                this.sendpts2OperationCompleted = new System.Threading.SendOrPostCallback(this.Onsendpts2OperationCompleted);
            }
            this.InvokeAsync("sendpts2", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        datept,
                        typept,
                        actes,
                        tlat,
                        tlong}, this.sendpts2OperationCompleted, userState);
        }
        
        private void Onsendpts2OperationCompleted(object arg) {
            if ((this.sendpts2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendpts2Completed(this, new sendpts2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendSignalement", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendSignalement(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte) {
            object[] results = this.Invoke("sendSignalement", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        sigcode,
                        _sigdateheure,
                        signivalerte,
                        sigtexte});
            return ((int)(results[0]));
        }
        
        public void sendSignalementAsync(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte) {
            this.sendSignalementAsync(codestruct, monid, tplacode, tplecode, sigcode, _sigdateheure, signivalerte, sigtexte, null);
        }
        
        public void sendSignalementAsync(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte, object userState) {
            if ((this.sendSignalementOperationCompleted == null)) {
                this.sendSignalementOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendSignalementOperationCompleted);
            }
            this.InvokeAsync("sendSignalement", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        sigcode,
                        _sigdateheure,
                        signivalerte,
                        sigtexte}, this.sendSignalementOperationCompleted, userState);
        }
        
        private void OnsendSignalementOperationCompleted(object arg) {
            if ((this.sendSignalementCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendSignalementCompleted(this, new sendSignalementCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendSuivi", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendSuivi(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte, string reponseq) {
            object[] results = this.Invoke("sendSuivi", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        sigcode,
                        _sigdateheure,
                        signivalerte,
                        sigtexte,
                        reponseq});
            return ((int)(results[0]));
        }
        
        public void sendSuiviAsync(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte, string reponseq) {
            this.sendSuiviAsync(codestruct, monid, tplacode, tplecode, sigcode, _sigdateheure, signivalerte, sigtexte, reponseq, null);
        }
        
        public void sendSuiviAsync(string codestruct, string monid, string tplacode, string tplecode, string sigcode, string _sigdateheure, int signivalerte, string sigtexte, string reponseq, object userState) {
            if ((this.sendSuiviOperationCompleted == null)) {
                this.sendSuiviOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendSuiviOperationCompleted);
            }
            this.InvokeAsync("sendSuivi", new object[] {
                        codestruct,
                        monid,
                        tplacode,
                        tplecode,
                        sigcode,
                        _sigdateheure,
                        signivalerte,
                        sigtexte,
                        reponseq}, this.sendSuiviOperationCompleted, userState);
        }
        
        private void OnsendSuiviOperationCompleted(object arg) {
            if ((this.sendSuiviCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendSuiviCompleted(this, new sendSuiviCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/Getconnected", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int Getconnected(string MaDemandeJS) {
            object[] results = this.Invoke("Getconnected", new object[] {
                        MaDemandeJS});
            return ((int)(results[0]));
        }
        
        public void GetconnectedAsync(string MaDemandeJS) {
            this.GetconnectedAsync(MaDemandeJS, null);
        }
        
        public void GetconnectedAsync(string MaDemandeJS, object userState) {
            if ((this.GetconnectedOperationCompleted == null)) {
                this.GetconnectedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetconnectedOperationCompleted);
            }
            this.InvokeAsync("Getconnected", new object[] {
                        MaDemandeJS}, this.GetconnectedOperationCompleted, userState);
        }
        
        private void OnGetconnectedOperationCompleted(object arg) {
            if ((this.GetconnectedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetconnectedCompleted(this, new GetconnectedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendptsJS", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int sendptsJS(string Datarealisation) {
            object[] results = this.Invoke("sendptsJS", new object[] {
                        Datarealisation});
            return ((int)(results[0]));
        }
        
        public void sendptsJSAsync(string Datarealisation) {
            this.sendptsJSAsync(Datarealisation, null);
        }
        
        public void sendptsJSAsync(string Datarealisation, object userState) {
            if ((this.sendptsJSOperationCompleted == null)) {
                this.sendptsJSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendptsJSOperationCompleted);
            }
            this.InvokeAsync("sendptsJS", new object[] {
                        Datarealisation}, this.sendptsJSOperationCompleted, userState);
        }
        
        private void OnsendptsJSOperationCompleted(object arg) {
            if ((this.sendptsJSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendptsJSCompleted(this, new sendptsJSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/sendversion", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string sendversion(string codestruct, string monid, string version) {
            object[] results = this.Invoke("sendversion", new object[] {
                        codestruct,
                        monid,
                        version});
            return ((string)(results[0]));
        }
        
        public void sendversionAsync(string codestruct, string monid, string version) {
            this.sendversionAsync(codestruct, monid, version, null);
        }
        
        public void sendversionAsync(string codestruct, string monid, string version, object userState) {
            if ((this.sendversionOperationCompleted == null)) {
                this.sendversionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendversionOperationCompleted);
            }
            this.InvokeAsync("sendversion", new object[] {
                        codestruct,
                        monid,
                        version}, this.sendversionOperationCompleted, userState);
        }
        
        private void OnsendversionOperationCompleted(object arg) {
            if ((this.sendversionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendversionCompleted(this, new sendversionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://intranet.homecare.example/service1.asmx/ACTTG", RequestNamespace="http://intranet.homecare.example/service1.asmx", ResponseNamespace="http://intranet.homecare.example/service1.asmx", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int ACTTG(string codestruct, string monid, string soins) {
            object[] results = this.Invoke("ACTTG", new object[] {
                        codestruct,
                        monid,
                        soins});
            return ((int)(results[0]));
        }
        
        public void ACTTGAsync(string codestruct, string monid, string soins) {
            this.ACTTGAsync(codestruct, monid, soins, null);
        }
        
        public void ACTTGAsync(string codestruct, string monid, string soins, object userState) {
            if ((this.ACTTGOperationCompleted == null)) {
                this.ACTTGOperationCompleted = new System.Threading.SendOrPostCallback(this.OnACTTGOperationCompleted);
            }
            this.InvokeAsync("ACTTG", new object[] {
                        codestruct,
                        monid,
                        soins}, this.ACTTGOperationCompleted, userState);
        }
        
        private void OnACTTGOperationCompleted(object arg) {
            if ((this.ACTTGCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ACTTGCompleted(this, new ACTTGCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void HelloWorldCompletedEventHandler(object sender, HelloWorldCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class HelloWorldCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal HelloWorldCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getmycardCompletedEventHandler(object sender, getmycardCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getmycardCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getmycardCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sndtoCompletedEventHandler(object sender, sndtoCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sndtoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sndtoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ceciestuntestCompletedEventHandler(object sender, ceciestuntestCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class ceciestuntestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ceciestuntestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void storeaccountCompletedEventHandler(object sender, storeaccountCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class storeaccountCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal storeaccountCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getactesCompletedEventHandler(object sender, getactesCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getactesCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getactesCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getSignalementCompletedEventHandler(object sender, getSignalementCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getSignalementCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getSignalementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void majsignalementCompletedEventHandler(object sender, majsignalementCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class majsignalementCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal majsignalementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void majSuivisQCompletedEventHandler(object sender, majSuivisQCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class majSuivisQCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal majSuivisQCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getSuivisQCompletedEventHandler(object sender, getSuivisQCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getSuivisQCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getSuivisQCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void majSuivisCompletedEventHandler(object sender, majSuivisCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class majSuivisCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal majSuivisCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getSuivisCompletedEventHandler(object sender, getSuivisCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getSuivisCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getSuivisCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getactes2CompletedEventHandler(object sender, getactes2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getactes2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getactes2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplanCompletedEventHandler(object sender, myplanCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplanCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplanCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void reinitmyplanCompletedEventHandler(object sender, reinitmyplanCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class reinitmyplanCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal reinitmyplanCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void reinitmyclientCompletedEventHandler(object sender, reinitmyclientCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class reinitmyclientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal reinitmyclientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplansupprCompletedEventHandler(object sender, myplansupprCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplansupprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplansupprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void mysuivisupprCompletedEventHandler(object sender, mysuivisupprCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class mysuivisupprCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal mysuivisupprCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void mysuiviCompletedEventHandler(object sender, mysuiviCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class mysuiviCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal mysuiviCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void mysuivicommentaireCompletedEventHandler(object sender, mysuivicommentaireCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class mysuivicommentaireCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal mysuivicommentaireCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplanactCompletedEventHandler(object sender, myplanactCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplanactCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplanactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplanfmissionCompletedEventHandler(object sender, myplanfmissionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplanfmissionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplanfmissionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplanfmissionmodalCompletedEventHandler(object sender, myplanfmissionmodalCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplanfmissionmodalCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplanfmissionmodalCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void myplan2CompletedEventHandler(object sender, myplan2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class myplan2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal myplan2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void InscriptionCompletedEventHandler(object sender, InscriptionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class InscriptionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InscriptionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void InscriptionGestaidMobileCompletedEventHandler(object sender, InscriptionGestaidMobileCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class InscriptionGestaidMobileCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal InscriptionGestaidMobileCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getconfigJSCompletedEventHandler(object sender, getconfigJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getconfigJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getconfigJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getactesJSCompletedEventHandler(object sender, getactesJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getactesJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getactesJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getconfigCompletedEventHandler(object sender, getconfigCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getconfigCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getconfigCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getconfigsalarieCompletedEventHandler(object sender, getconfigsalarieCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getconfigsalarieCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getconfigsalarieCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getplinverseCompletedEventHandler(object sender, getplinverseCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getplinverseCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getplinverseCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getcontactCompletedEventHandler(object sender, getcontactCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getcontactCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getcontactCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getcontactJSCompletedEventHandler(object sender, getcontactJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getcontactJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getcontactJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getclientCompletedEventHandler(object sender, getclientCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getclientCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getclientCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getclientJSCompletedEventHandler(object sender, getclientJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getclientJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getclientJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getsalarieCompletedEventHandler(object sender, getsalarieCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getsalarieCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getsalarieCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getsmotifsCompletedEventHandler(object sender, getsmotifsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getsmotifsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getsmotifsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getsmotifs2CompletedEventHandler(object sender, getsmotifs2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getsmotifs2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getsmotifs2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void infotelCompletedEventHandler(object sender, infotelCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class infotelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal infotelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void nettspecCompletedEventHandler(object sender, nettspecCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class nettspecCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal nettspecCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendmessageCompletedEventHandler(object sender, sendmessageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendmessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendmessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendmessage2CompletedEventHandler(object sender, sendmessage2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendmessage2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendmessage2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendmessageJSCompletedEventHandler(object sender, sendmessageJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendmessageJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendmessageJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getmessageCompletedEventHandler(object sender, getmessageCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getmessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getmessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getmessage2CompletedEventHandler(object sender, getmessage2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getmessage2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getmessage2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void getmessageJSCompletedEventHandler(object sender, getmessageJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class getmessageJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal getmessageJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendsoinCompletedEventHandler(object sender, sendsoinCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendsoinCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendsoinCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendptsCompletedEventHandler(object sender, sendptsCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendptsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendptsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendpts2CompletedEventHandler(object sender, sendpts2CompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendpts2CompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendpts2CompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendSignalementCompletedEventHandler(object sender, sendSignalementCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendSignalementCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendSignalementCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendSuiviCompletedEventHandler(object sender, sendSuiviCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendSuiviCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendSuiviCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void GetconnectedCompletedEventHandler(object sender, GetconnectedCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class GetconnectedCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal GetconnectedCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendptsJSCompletedEventHandler(object sender, sendptsJSCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendptsJSCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendptsJSCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void sendversionCompletedEventHandler(object sender, sendversionCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class sendversionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal sendversionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public string Result { get { this.RaiseExceptionIfNecessary(); return ((string)(this.results[0])); } }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public delegate void ACTTGCompletedEventHandler(object sender, ACTTGCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9037.0")]
    public partial class ACTTGCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        internal ACTTGCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : base(exception, cancelled, userState) { this.results = results; }
        public int Result { get { this.RaiseExceptionIfNecessary(); return ((int)(this.results[0])); } }
    }
}

#pragma warning restore 1591
