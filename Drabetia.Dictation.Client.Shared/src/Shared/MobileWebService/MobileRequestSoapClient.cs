namespace DrabeTia.Client.Shared.MobileWebService {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class MobileRequestSoapClient : System.ServiceModel.ClientBase<MobileRequestSoap>, MobileRequestSoap {
        
        public MobileRequestSoapClient() {
        }
        
        public MobileRequestSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public MobileRequestSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MobileRequestSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public MobileRequestSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaResponse DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.CheckDrabeTia(DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequest request) {
            return base.Channel.CheckDrabeTia(request);
        }
        
        public string CheckDrabeTia() {
            DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequest inValue = new DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequest();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequestBody();
            DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaResponse retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).CheckDrabeTia(inValue);
            return retVal.Body.CheckDrabeTiaResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.TestAvailabilityResponse DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.TestAvailability(DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequest request) {
            return base.Channel.TestAvailability(request);
        }
        
        public string TestAvailability() {
            DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequest inValue = new DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequest();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequestBody();
            DrabeTia.Client.Shared.MobileWebService.TestAvailabilityResponse retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).TestAvailability(inValue);
            return retVal.Body.TestAvailabilityResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function1Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function1(DrabeTia.Client.Shared.MobileWebService.Function1Request request) {
            return base.Channel.Function1(request);
        }
        
        public string Function1(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function1Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function1Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function1RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function1Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function1(inValue);
            return retVal.Body.Function1Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function17Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function17(DrabeTia.Client.Shared.MobileWebService.Function17Request request) {
            return base.Channel.Function17(request);
        }
        
        public string Function17(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function17Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function17Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function17RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function17Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function17(inValue);
            return retVal.Body.Function17Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function2Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function2(DrabeTia.Client.Shared.MobileWebService.Function2Request request) {
            return base.Channel.Function2(request);
        }
        
        public string Function2(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8, string parm9, string parm10, string parm11, string parm12, string parm13, string parm14, string parm15, string parm16, string parm17, string parm18, string parm19) {
            DrabeTia.Client.Shared.MobileWebService.Function2Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function2Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function2RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            inValue.Body.parm8 = parm8;
            inValue.Body.parm9 = parm9;
            inValue.Body.parm10 = parm10;
            inValue.Body.parm11 = parm11;
            inValue.Body.parm12 = parm12;
            inValue.Body.parm13 = parm13;
            inValue.Body.parm14 = parm14;
            inValue.Body.parm15 = parm15;
            inValue.Body.parm16 = parm16;
            inValue.Body.parm17 = parm17;
            inValue.Body.parm18 = parm18;
            inValue.Body.parm19 = parm19;
            DrabeTia.Client.Shared.MobileWebService.Function2Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function2(inValue);
            return retVal.Body.Function2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function14Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function14(DrabeTia.Client.Shared.MobileWebService.Function14Request request) {
            return base.Channel.Function14(request);
        }
        
        public string Function14(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8, string parm9, string parm10, string parm11, string parm12, string parm13, string parm14, string parm15, string parm16, string parm17, string parm18, string parm19, string parm20, string parm21, string parm22) {
            DrabeTia.Client.Shared.MobileWebService.Function14Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function14Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function14RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            inValue.Body.parm8 = parm8;
            inValue.Body.parm9 = parm9;
            inValue.Body.parm10 = parm10;
            inValue.Body.parm11 = parm11;
            inValue.Body.parm12 = parm12;
            inValue.Body.parm13 = parm13;
            inValue.Body.parm14 = parm14;
            inValue.Body.parm15 = parm15;
            inValue.Body.parm16 = parm16;
            inValue.Body.parm17 = parm17;
            inValue.Body.parm18 = parm18;
            inValue.Body.parm19 = parm19;
            inValue.Body.parm20 = parm20;
            inValue.Body.parm21 = parm21;
            inValue.Body.parm22 = parm22;
            DrabeTia.Client.Shared.MobileWebService.Function14Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function14(inValue);
            return retVal.Body.Function14Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function3Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function3(DrabeTia.Client.Shared.MobileWebService.Function3Request request) {
            return base.Channel.Function3(request);
        }
        
        public string Function3(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8) {
            DrabeTia.Client.Shared.MobileWebService.Function3Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function3Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function3RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            inValue.Body.parm8 = parm8;
            DrabeTia.Client.Shared.MobileWebService.Function3Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function3(inValue);
            return retVal.Body.Function3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function15Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function15(DrabeTia.Client.Shared.MobileWebService.Function15Request request) {
            return base.Channel.Function15(request);
        }
        
        public string Function15(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8, string parm9) {
            DrabeTia.Client.Shared.MobileWebService.Function15Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function15Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function15RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            inValue.Body.parm8 = parm8;
            inValue.Body.parm9 = parm9;
            DrabeTia.Client.Shared.MobileWebService.Function15Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function15(inValue);
            return retVal.Body.Function15Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function19Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function19(DrabeTia.Client.Shared.MobileWebService.Function19Request request) {
            return base.Channel.Function19(request);
        }
        
        public string Function19(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, string parm7, string parm8, string parm9) {
            DrabeTia.Client.Shared.MobileWebService.Function19Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function19Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function19RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            inValue.Body.parm8 = parm8;
            inValue.Body.parm9 = parm9;
            DrabeTia.Client.Shared.MobileWebService.Function19Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function19(inValue);
            return retVal.Body.Function19Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function4Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function4(DrabeTia.Client.Shared.MobileWebService.Function4Request request) {
            return base.Channel.Function4(request);
        }
        
        public string Function4(string parm1, string parm2, string parm3, string parm4, string parm5, string parm6, byte[] parm7) {
            DrabeTia.Client.Shared.MobileWebService.Function4Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function4Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function4RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            inValue.Body.parm6 = parm6;
            inValue.Body.parm7 = parm7;
            DrabeTia.Client.Shared.MobileWebService.Function4Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function4(inValue);
            return retVal.Body.Function4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function5Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function5(DrabeTia.Client.Shared.MobileWebService.Function5Request request) {
            return base.Channel.Function5(request);
        }
        
        public string Function5(string parm1) {
            DrabeTia.Client.Shared.MobileWebService.Function5Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function5Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function5RequestBody();
            inValue.Body.parm1 = parm1;
            DrabeTia.Client.Shared.MobileWebService.Function5Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function5(inValue);
            return retVal.Body.Function5Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function6Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function6(DrabeTia.Client.Shared.MobileWebService.Function6Request request) {
            return base.Channel.Function6(request);
        }
        
        public string Function6(string parm1) {
            DrabeTia.Client.Shared.MobileWebService.Function6Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function6Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function6RequestBody();
            inValue.Body.parm1 = parm1;
            DrabeTia.Client.Shared.MobileWebService.Function6Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function6(inValue);
            return retVal.Body.Function6Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function7Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function7(DrabeTia.Client.Shared.MobileWebService.Function7Request request) {
            return base.Channel.Function7(request);
        }
        
        public string Function7(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function7Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function7Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function7RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function7Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function7(inValue);
            return retVal.Body.Function7Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function8Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function8(DrabeTia.Client.Shared.MobileWebService.Function8Request request) {
            return base.Channel.Function8(request);
        }
        
        public string Function8(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function8Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function8Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function8RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function8Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function8(inValue);
            return retVal.Body.Function8Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function9Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function9(DrabeTia.Client.Shared.MobileWebService.Function9Request request) {
            return base.Channel.Function9(request);
        }
        
        public string Function9(string parm1, string parm2, string parm3, string parm4) {
            DrabeTia.Client.Shared.MobileWebService.Function9Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function9Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function9RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            DrabeTia.Client.Shared.MobileWebService.Function9Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function9(inValue);
            return retVal.Body.Function9Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function10Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function10(DrabeTia.Client.Shared.MobileWebService.Function10Request request) {
            return base.Channel.Function10(request);
        }
        
        public string Function10(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function10Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function10Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function10RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function10Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function10(inValue);
            return retVal.Body.Function10Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function11Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function11(DrabeTia.Client.Shared.MobileWebService.Function11Request request) {
            return base.Channel.Function11(request);
        }
        
        public string Function11(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function11Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function11Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function11RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function11Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function11(inValue);
            return retVal.Body.Function11Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function12Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function12(DrabeTia.Client.Shared.MobileWebService.Function12Request request) {
            return base.Channel.Function12(request);
        }
        
        public string Function12(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function12Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function12Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function12RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function12Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function12(inValue);
            return retVal.Body.Function12Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function16Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function16(DrabeTia.Client.Shared.MobileWebService.Function16Request request) {
            return base.Channel.Function16(request);
        }
        
        public string Function16(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function16Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function16Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function16RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function16Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function16(inValue);
            return retVal.Body.Function16Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function13Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function13(DrabeTia.Client.Shared.MobileWebService.Function13Request request) {
            return base.Channel.Function13(request);
        }
        
        public string Function13(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function13Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function13Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function13RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function13Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function13(inValue);
            return retVal.Body.Function13Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function18Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function18(DrabeTia.Client.Shared.MobileWebService.Function18Request request) {
            return base.Channel.Function18(request);
        }
        
        public string Function18(string parm1, string parm2, string parm3) {
            DrabeTia.Client.Shared.MobileWebService.Function18Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function18Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function18RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            DrabeTia.Client.Shared.MobileWebService.Function18Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function18(inValue);
            return retVal.Body.Function18Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobResponse DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.SplitDrabeTiaJob(DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequest request) {
            return base.Channel.SplitDrabeTiaJob(request);
        }
        
        public string SplitDrabeTiaJob(string facilityName, int userId, int typistId, int parentJobNumber, int startSecs, int overlapSecs, int childCount, int childSecs, int completeType, int parentStatus, int childStatus, string token) {
            DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequest inValue = new DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequest();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequestBody();
            inValue.Body.facilityName = facilityName;
            inValue.Body.userId = userId;
            inValue.Body.typistId = typistId;
            inValue.Body.parentJobNumber = parentJobNumber;
            inValue.Body.startSecs = startSecs;
            inValue.Body.overlapSecs = overlapSecs;
            inValue.Body.childCount = childCount;
            inValue.Body.childSecs = childSecs;
            inValue.Body.completeType = completeType;
            inValue.Body.parentStatus = parentStatus;
            inValue.Body.childStatus = childStatus;
            inValue.Body.token = token;
            DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobResponse retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).SplitDrabeTiaJob(inValue);
            return retVal.Body.SplitDrabeTiaJobResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DrabeTia.Client.Shared.MobileWebService.Function20Response DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap.Function20(DrabeTia.Client.Shared.MobileWebService.Function20Request request) {
            return base.Channel.Function20(request);
        }
        
        public string Function20(string parm1, string parm2, string parm3, string parm4, string parm5) {
            DrabeTia.Client.Shared.MobileWebService.Function20Request inValue = new DrabeTia.Client.Shared.MobileWebService.Function20Request();
            inValue.Body = new DrabeTia.Client.Shared.MobileWebService.Function20RequestBody();
            inValue.Body.parm1 = parm1;
            inValue.Body.parm2 = parm2;
            inValue.Body.parm3 = parm3;
            inValue.Body.parm4 = parm4;
            inValue.Body.parm5 = parm5;
            DrabeTia.Client.Shared.MobileWebService.Function20Response retVal = ((DrabeTia.Client.Shared.MobileWebService.MobileRequestSoap)(this)).Function20(inValue);
            return retVal.Body.Function20Result;
        }
    }
}
