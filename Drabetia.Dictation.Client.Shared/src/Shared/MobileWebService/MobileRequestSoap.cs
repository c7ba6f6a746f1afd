namespace DrabeTia.Client.Shared.MobileWebService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/", ConfigurationName="MobileWebService.MobileRequestSoap")]
    public interface MobileRequestSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/CheckDrabeTia", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaResponse CheckDrabeTia(DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/TestAvailability", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.TestAvailabilityResponse TestAvailability(DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function1", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function1Response Function1(DrabeTia.Client.Shared.MobileWebService.Function1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function17", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function17Response Function17(DrabeTia.Client.Shared.MobileWebService.Function17Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function2", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function2Response Function2(DrabeTia.Client.Shared.MobileWebService.Function2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function14", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function14Response Function14(DrabeTia.Client.Shared.MobileWebService.Function14Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function3", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function3Response Function3(DrabeTia.Client.Shared.MobileWebService.Function3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function15", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function15Response Function15(DrabeTia.Client.Shared.MobileWebService.Function15Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function19", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function19Response Function19(DrabeTia.Client.Shared.MobileWebService.Function19Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function4", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function4Response Function4(DrabeTia.Client.Shared.MobileWebService.Function4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function5", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function5Response Function5(DrabeTia.Client.Shared.MobileWebService.Function5Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function6", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function6Response Function6(DrabeTia.Client.Shared.MobileWebService.Function6Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function7", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function7Response Function7(DrabeTia.Client.Shared.MobileWebService.Function7Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function8", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function8Response Function8(DrabeTia.Client.Shared.MobileWebService.Function8Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function9", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function9Response Function9(DrabeTia.Client.Shared.MobileWebService.Function9Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function10", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function10Response Function10(DrabeTia.Client.Shared.MobileWebService.Function10Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function11", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function11Response Function11(DrabeTia.Client.Shared.MobileWebService.Function11Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function12", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function12Response Function12(DrabeTia.Client.Shared.MobileWebService.Function12Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function16", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function16Response Function16(DrabeTia.Client.Shared.MobileWebService.Function16Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function13", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function13Response Function13(DrabeTia.Client.Shared.MobileWebService.Function13Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function18", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function18Response Function18(DrabeTia.Client.Shared.MobileWebService.Function18Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/SplitDrabeTiaJob", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobResponse SplitDrabeTiaJob(DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://dictation-service.example/webservices/MobileWebService/Function20", ReplyAction="*")]
        DrabeTia.Client.Shared.MobileWebService.Function20Response Function20(DrabeTia.Client.Shared.MobileWebService.Function20Request request);
    }
}
