using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;

namespace Drabetia.Dictation.Client.Shared.MobileWebService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://drabetia.com/webservices/MobileWebService/", ConfigurationName = "MobileWebService.MobileRequestSoap")]
    public interface MobileRequestSoap
    {
        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/CheckDrabeTia", ReplyAction = "*")]
        CheckDrabeTiaResponse CheckDrabeTia(CheckDrabeTiaRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/CheckDrabeTia", ReplyAction = "*")]
        Task<CheckDrabeTiaResponse> CheckDrabeTiaAsync(CheckDrabeTiaRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/TestAvailability", ReplyAction = "*")]
        TestAvailabilityResponse TestAvailability(TestAvailabilityRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/TestAvailability", ReplyAction = "*")]
        Task<TestAvailabilityResponse> TestAvailabilityAsync(TestAvailabilityRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function1", ReplyAction = "*")]
        Function1Response Function1(Function1Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function1", ReplyAction = "*")]
        Task<Function1Response> Function1Async(Function1Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function17", ReplyAction = "*")]
        Function17Response Function17(Function17Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function17", ReplyAction = "*")]
        Task<Function17Response> Function17Async(Function17Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function2", ReplyAction = "*")]
        Function2Response Function2(Function2Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function2", ReplyAction = "*")]
        Task<Function2Response> Function2Async(Function2Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function14", ReplyAction = "*")]
        Function14Response Function14(Function14Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function14", ReplyAction = "*")]
        Task<Function14Response> Function14Async(Function14Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function3", ReplyAction = "*")]
        Function3Response Function3(Function3Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function3", ReplyAction = "*")]
        Task<Function3Response> Function3Async(Function3Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function15", ReplyAction = "*")]
        Function15Response Function15(Function15Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function15", ReplyAction = "*")]
        Task<Function15Response> Function15Async(Function15Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function19", ReplyAction = "*")]
        Function19Response Function19(Function19Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function19", ReplyAction = "*")]
        Task<Function19Response> Function19Async(Function19Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function4", ReplyAction = "*")]
        Function4Response Function4(Function4Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function4", ReplyAction = "*")]
        Task<Function4Response> Function4Async(Function4Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function5", ReplyAction = "*")]
        Function5Response Function5(Function5Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function5", ReplyAction = "*")]
        Task<Function5Response> Function5Async(Function5Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function6", ReplyAction = "*")]
        Function6Response Function6(Function6Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function6", ReplyAction = "*")]
        Task<Function6Response> Function6Async(Function6Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function7", ReplyAction = "*")]
        Function7Response Function7(Function7Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function7", ReplyAction = "*")]
        Task<Function7Response> Function7Async(Function7Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function8", ReplyAction = "*")]
        Function8Response Function8(Function8Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function8", ReplyAction = "*")]
        Task<Function8Response> Function8Async(Function8Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function9", ReplyAction = "*")]
        Function9Response Function9(Function9Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function9", ReplyAction = "*")]
        Task<Function9Response> Function9Async(Function9Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function10", ReplyAction = "*")]
        Function10Response Function10(Function10Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function10", ReplyAction = "*")]
        Task<Function10Response> Function10Async(Function10Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function11", ReplyAction = "*")]
        Function11Response Function11(Function11Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function11", ReplyAction = "*")]
        Task<Function11Response> Function11Async(Function11Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function12", ReplyAction = "*")]
        Function12Response Function12(Function12Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function12", ReplyAction = "*")]
        Task<Function12Response> Function12Async(Function12Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function16", ReplyAction = "*")]
        Function16Response Function16(Function16Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function16", ReplyAction = "*")]
        Task<Function16Response> Function16Async(Function16Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function13", ReplyAction = "*")]
        Function13Response Function13(Function13Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function13", ReplyAction = "*")]
        Task<Function13Response> Function13Async(Function13Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function18", ReplyAction = "*")]
        Function18Response Function18(Function18Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function18", ReplyAction = "*")]
        Task<Function18Response> Function18Async(Function18Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/SplitDrabeTiaJob", ReplyAction = "*")]
        SplitDrabeTiaJobResponse SplitDrabeTiaJob(SplitDrabeTiaJobRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/SplitDrabeTiaJob", ReplyAction = "*")]
        Task<SplitDrabeTiaJobResponse> SplitDrabeTiaJobAsync(SplitDrabeTiaJobRequest request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function20", ReplyAction = "*")]
        Function20Response Function20(Function20Request request);

        [OperationContract(Action = "http://drabetia.com/webservices/MobileWebService/Function20", ReplyAction = "*")]
        Task<Function20Response> Function20Async(Function20Request request);
    }
}
