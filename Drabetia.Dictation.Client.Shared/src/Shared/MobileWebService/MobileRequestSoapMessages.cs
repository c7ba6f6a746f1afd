// The SOAP messages of the mobile web service's operations, as the service describes them: each
// request body holds the operation's arguments in order, each response body its one string result.
namespace DrabeTia.Client.Shared.MobileWebService {
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckDrabeTiaRequest {
        
        /// <summary>
        /// IsWrapped=false adds no wrapper element, so the element this member produces, named
        /// CheckDrabeTia in the service namespace, is the direct child of the SOAP body and carries
        /// the whole request.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckDrabeTia", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class CheckDrabeTiaRequestBody {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CheckDrabeTiaResponse {
        
        /// <summary>
        /// The reply is expected as a CheckDrabeTiaResponse element directly in the SOAP body; its
        /// content is read into CheckDrabeTiaResponseBody.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CheckDrabeTiaResponse", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.CheckDrabeTiaResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class CheckDrabeTiaResponseBody {
        
        /// <summary>
        /// With EmitDefaultValue=false, a null result is not written. On reading, a missing
        /// CheckDrabeTiaResult element leaves the field null, so an absent result and a null one
        /// look the same to the caller.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CheckDrabeTiaResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestAvailabilityRequest {
        
        /// <summary>
        /// TestAvailabilityRequestBody has no data members, so the TestAvailability element goes
        /// out empty. Its data contract sets no namespace, which would only affect child elements,
        /// and there are none.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestAvailability", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.TestAvailabilityRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class TestAvailabilityRequestBody {
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class TestAvailabilityResponse {
        
        /// <summary>
        /// Each response element is named after its operation with Response appended. Order=0 is
        /// the only body position used, because every message here has exactly one body member.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="TestAvailabilityResponse", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.TestAvailabilityResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class TestAvailabilityResponseBody {
        
        /// <summary>
        /// An empty string differs from null here: null is omitted, while an empty string is
        /// written as an empty TestAvailabilityResult element and read back as empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string TestAvailabilityResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function1Request {
        
        /// <summary>
        /// Function1 sends three string arguments as children of one Function1 element, in the
        /// sequence given by the Order values in Function1RequestBody.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function1", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function1RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function1RequestBody {
        
        /// <summary>
        /// No Name is set, so the element takes the field name parm1, qualified by the body's data
        /// contract namespace. Renaming the field changes the element the service receives.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        /// <summary>
        /// Order=1 places parm2 after parm1. The data contract serializer writes members in
        /// ascending Order, so these values, not the declaration order, fix the sequence on the
        /// wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        /// <summary>
        /// Null arguments vanish from the message: with parm1 set, parm2 null and parm3 set, only
        /// the parm1 and parm3 elements are written.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function1Response {
        
        /// <summary>
        /// The reply is matched by element name and namespace: a Function1Response element in the
        /// service namespace, directly inside the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function1Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function1ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function1ResponseBody {
        
        /// <summary>
        /// The call's single string result, and the only member read from the response body. It is
        /// null when the element is absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function1Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function17Request {
        
        /// <summary>
        /// Function17 has the same three-string shape as Function1 under its own element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function17", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function17RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function17RequestBody {
        
        /// <summary>
        /// parm1 through parm3 are written at Orders 0, 1 and 2, and each is omitted when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function17Response {
        
        /// <summary>
        /// Read from a Function17Response element in the service namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function17Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function17ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function17ResponseBody {
        
        /// <summary>
        /// Left null when the service sends no Function17Result element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function17Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function2Request {
        
        /// <summary>
        /// Function2 sends nineteen string arguments, parm1 to parm19, as children of one Function2
        /// element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function2", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function2RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function2RequestBody {
        
        /// <summary>
        /// As in every request body here, each Order is one less than the number in the field name,
        /// so parm1 sits at 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string parm7;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string parm8;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string parm9;
        
        /// <summary>
        /// Order=9 puts parm10 right after parm9. Sorting by name alone would give parm1, parm10,
        /// parm11 through parm19 and only then parm2, so the explicit orders are what keep the
        /// numeric sequence.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string parm10;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string parm11;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string parm12;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string parm13;
        
        /// <summary>
        /// parm14 is at Order 13. Any of these strings left null is simply absent, and the
        /// remaining elements keep their relative order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string parm14;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string parm15;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string parm16;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string parm17;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string parm18;
        
        /// <summary>
        /// The last argument, at Order 18. A parameter added between existing ones needs an Order
        /// that keeps the sequence the service expects, which means renumbering the members after
        /// it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string parm19;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function2Response {
        
        /// <summary>
        /// One Function2Response element carries the reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function2Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function2ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function2ResponseBody {
        
        /// <summary>
        /// Function2Result is null when the service leaves the element out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function2Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function14Request {
        
        /// <summary>
        /// Function14 is the widest request in this file, with twenty-two string arguments at
        /// Orders 0 to 21.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function14", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function14RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function14RequestBody {
        
        /// <summary>
        /// parm1 opens the Function14 element. Only non-null strings produce child elements.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string parm7;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string parm8;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string parm9;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public string parm10;
        
        /// <summary>
        /// parm11 at Order 10 comes after parm10 and before parm12, not straight after parm1 as
        /// name sorting would place it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public string parm11;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string parm12;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=12)]
        public string parm13;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=13)]
        public string parm14;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=14)]
        public string parm15;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=15)]
        public string parm16;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=16)]
        public string parm17;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=17)]
        public string parm18;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=18)]
        public string parm19;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=19)]
        public string parm20;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=20)]
        public string parm21;
        
        /// <summary>
        /// parm22, at Order 21, is written last.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=21)]
        public string parm22;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function14Response {
        
        /// <summary>
        /// The reply arrives as a Function14Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function14Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function14ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function14ResponseBody {
        
        /// <summary>
        /// The single string result, or null when it is omitted.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function14Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function3Request {
        
        /// <summary>
        /// Function3 carries eight string arguments, parm1 to parm8.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function3", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function3RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function3RequestBody {
        
        /// <summary>
        /// The Order 0 element; a null value is dropped rather than sent as nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string parm7;
        
        /// <summary>
        /// parm8, at Order 7, closes the Function3 element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string parm8;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function3Response {
        
        /// <summary>
        /// Function3Response is the only child of the SOAP body on the way back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function3Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function3ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function3ResponseBody {
        
        /// <summary>
        /// The one string returned by Function3, null if missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function3Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function15Request {
        
        /// <summary>
        /// Function15 has nine string arguments. Because the names run only from parm1 to parm9,
        /// name order and Order agree here, but the Order values still govern.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function15", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function15RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function15RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string parm7;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string parm8;
        
        /// <summary>
        /// parm9, at Order 8, is the final child element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string parm9;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function15Response {
        
        /// <summary>
        /// Function15Response is read directly from the SOAP body because IsWrapped is false.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function15Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function15ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function15ResponseBody {
        
        /// <summary>
        /// The returned string, or null if the element is missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function15Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function19Request {
        
        /// <summary>
        /// Function19 uses the same nine-argument layout as Function15 under its own element name.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function19", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function19RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function19RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string parm7;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public string parm8;
        
        /// <summary>
        /// parm9, at Order 8, is the last child of the Function19 element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=8)]
        public string parm9;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function19Response {
        
        /// <summary>
        /// The reply is one Function19Response element in the service namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function19Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function19ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function19ResponseBody {
        
        /// <summary>
        /// Null when the service leaves Function19Result out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function19Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function4Request {
        
        /// <summary>
        /// Function4 mixes six strings with a byte array as its seventh argument.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function4", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function4RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function4RequestBody {
        
        /// <summary>
        /// parm1 to parm6 are plain strings at Orders 0 to 5.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string parm6;
        
        /// <summary>
        /// The byte array is written as base64 text inside a parm7 element. A null array is
        /// omitted, while an empty array produces an empty element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public byte[] parm7;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function4Response {
        
        /// <summary>
        /// Function4Response holds the reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function4Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function4ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function4ResponseBody {
        
        /// <summary>
        /// Function4Result is a string even though the request carries binary data.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function4Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function5Request {
        
        /// <summary>
        /// Function5 takes a single string argument.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function5", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function5RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function5RequestBody {
        
        /// <summary>
        /// If parm1 is null, the Function5 element is sent with no children at all.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function5Response {
        
        /// <summary>
        /// The reply is a single Function5Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function5Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function5ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function5ResponseBody {
        
        /// <summary>
        /// A string result, null when absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function5Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function6Request {
        
        /// <summary>
        /// Function6 has the same one-argument shape as Function5.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function6", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function6RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function6RequestBody {
        
        /// <summary>
        /// Omitted from the message when null, which leaves Function6 empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function6Response {
        
        /// <summary>
        /// Read from the Function6Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function6Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function6ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function6ResponseBody {
        
        /// <summary>
        /// Function6's string result, null when not sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function6Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function7Request {
        
        /// <summary>
        /// Function7 takes three string arguments, parm1 to parm3.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function7", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function7RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function7RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        /// <summary>
        /// parm3 at Order 2 follows parm1 and parm2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function7Response {
        
        /// <summary>
        /// Function7Response carries the reply.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function7Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function7ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function7ResponseBody {
        
        /// <summary>
        /// Null if Function7Result is not in the reply.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function7Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function8Request {
        
        /// <summary>
        /// Function8 has three string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function8", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function8RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function8RequestBody {
        
        /// <summary>
        /// Each of the three is omitted when null, so the service may receive fewer than three
        /// children.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function8Response {
        
        /// <summary>
        /// The reply arrives as Function8Response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function8Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function8ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function8ResponseBody {
        
        /// <summary>
        /// The string result of Function8.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function8Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function9Request {
        
        /// <summary>
        /// Function9 sends four string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function9", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function9RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function9RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        /// <summary>
        /// parm4, at Order 3, is the last child of Function9.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function9Response {
        
        /// <summary>
        /// One Function9Response element is expected back.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function9Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function9ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function9ResponseBody {
        
        /// <summary>
        /// Function9Result, or null when missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function9Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function10Request {
        
        /// <summary>
        /// Function10 follows the three-string layout.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function10", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function10RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function10RequestBody {
        
        /// <summary>
        /// parm1 through parm3 sit at Orders 0 to 2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function10Response {
        
        /// <summary>
        /// Read from the Function10Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function10Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function10ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function10ResponseBody {
        
        /// <summary>
        /// Function10's string result.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function10Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function11Request {
        
        /// <summary>
        /// Function11 also takes three strings.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function11", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function11RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function11RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        /// <summary>
        /// parm3 comes last at Order 2 and is dropped when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function11Response {
        
        /// <summary>
        /// The reply is a Function11Response element in the service namespace.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function11Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function11ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function11ResponseBody {
        
        /// <summary>
        /// Null when the service omits Function11Result.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function11Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function12Request {
        
        /// <summary>
        /// Function12 takes three string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function12", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function12RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function12RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        /// <summary>
        /// parm3, at Order 2, closes the Function12 element.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function12Response {
        
        /// <summary>
        /// Read from Function12Response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function12Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function12ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function12ResponseBody {
        
        /// <summary>
        /// Function12's string result, null if absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function12Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function16Request {
        
        /// <summary>
        /// Function16 takes three string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function16", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function16RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function16RequestBody {
        
        /// <summary>
        /// parm1 at Order 0, omitted when null like the others.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function16Response {
        
        /// <summary>
        /// The reply is one Function16Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function16Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function16ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function16ResponseBody {
        
        /// <summary>
        /// The string result of Function16.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function16Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function13Request {
        
        /// <summary>
        /// Function13 takes three string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function13", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function13RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function13RequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        /// <summary>
        /// parm3 is last at Order 2.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function13Response {
        
        /// <summary>
        /// Read from the Function13Response element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function13Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function13ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function13ResponseBody {
        
        /// <summary>
        /// Null when Function13Result is not sent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function13Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function18Request {
        
        /// <summary>
        /// Function18 takes three string arguments.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function18", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function18RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function18RequestBody {
        
        /// <summary>
        /// parm1 comes first; a null value is left out rather than written empty.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function18Response {
        
        /// <summary>
        /// The reply arrives as Function18Response.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function18Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function18ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function18ResponseBody {
        
        /// <summary>
        /// Function18's string result.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function18Result;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SplitDrabeTiaJobRequest {
        
        /// <summary>
        /// SplitDrabeTiaJob is the only request here with typed arguments: one string, ten ints and
        /// a final string, all in one SplitDrabeTiaJob element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SplitDrabeTiaJob", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobRequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class SplitDrabeTiaJobRequestBody {
        
        /// <summary>
        /// facilityName is a string with EmitDefaultValue=false, so a null name is left out.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string facilityName;
        
        /// <summary>
        /// The int members set no EmitDefaultValue, so they are always written, zero included:
        /// userId 0 is sent as a userId element holding 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int userId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int typistId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int parentJobNumber;
        
        /// <summary>
        /// startSecs is at Order 4. Ints cannot be null, so every call sends all ten of them.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int startSecs;
        
        /// <summary>
        /// An overlapSecs of 0 still appears as an element with the value 0.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int overlapSecs;
        
        /// <summary>
        /// childCount, at Order 6, is sent exactly as set; this class performs no checks on it.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int childCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int childSecs;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public int completeType;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9)]
        public int parentStatus;
        
        /// <summary>
        /// childStatus, at Order 10, is the last int and comes before token.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(Order=10)]
        public int childStatus;
        
        /// <summary>
        /// token closes the element at Order 11. As a string with EmitDefaultValue=false, it is
        /// absent when null.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=11)]
        public string token;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class SplitDrabeTiaJobResponse {
        
        /// <summary>
        /// The reply is one SplitDrabeTiaJobResponse element.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SplitDrabeTiaJobResponse", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.SplitDrabeTiaJobResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class SplitDrabeTiaJobResponseBody {
        
        /// <summary>
        /// The result comes back as a string rather than an int, and is null when missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string SplitDrabeTiaJobResult;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function20Request {
        
        /// <summary>
        /// Function20 sends five string arguments, parm1 to parm5.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function20", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function20RequestBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function20RequestBody {
        
        /// <summary>
        /// Orders 0 to 4 follow the numbers in the names.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string parm1;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string parm2;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string parm3;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string parm4;
        
        /// <summary>
        /// parm5, at Order 4, is the last child.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string parm5;
    }
    
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class Function20Response {
        
        /// <summary>
        /// The Function20Response element is read directly from the SOAP body.
        /// </summary>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="Function20Response", Namespace="http://dictation-service.example/webservices/MobileWebService/", Order=0)]
        public DrabeTia.Client.Shared.MobileWebService.Function20ResponseBody Body;
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://dictation-service.example/webservices/MobileWebService/")]
    public partial class Function20ResponseBody {
        
        /// <summary>
        /// Function20's string result, null if absent.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string Function20Result;
    }
}
