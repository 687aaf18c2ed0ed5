// What IIS and .NET's WCF do for a webHttp service and Mono 6.8's WCF does not, as an endpoint behavior that a
// site's Web.config registers under <behaviorExtensions> and lists after a bare <webHttp/>:
// - an operation with two or more body parameters: Mono's formatter reads the body once per parameter and the
//   caller gets an empty 200; here each member of the wrapped JSON body is read into its parameter;
// - HttpContext.Current is null inside operations: each call gets a context whose Application is the site's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.Web;
using System.Xml;

namespace WebHost.Wcf
{
    public class MonoWebHttpElement : BehaviorExtensionElement
    {
        public override Type BehaviorType { get { return typeof(MonoWebHttpBehavior); } }
        protected override object CreateBehavior() { return new MonoWebHttpBehavior(); }
    }

    public class MonoWebHttpBehavior : IEndpointBehavior
    {
        public void AddBindingParameters(ServiceEndpoint endpoint, BindingParameterCollection bindingParameters) { }
        public void ApplyClientBehavior(ServiceEndpoint endpoint, ClientRuntime clientRuntime) { }
        public void Validate(ServiceEndpoint endpoint) { }

        public void ApplyDispatchBehavior(ServiceEndpoint endpoint, EndpointDispatcher endpointDispatcher)
        {
            foreach (DispatchOperation operation in endpointDispatcher.DispatchRuntime.Operations)
            {
                operation.CallContextInitializers.Add(new HttpContextInitializer());
                OperationDescription description = endpoint.Contract.Operations.Find(operation.Name);
                MessagePartDescriptionCollection parts = description.Messages[0].Body.Parts;
                if (parts.Count > 1)
                    operation.Formatter = new WrappedBodyFormatter(parts, operation.Formatter);
            }
        }
    }

    /// <summary>Reads each member of a wrapped JSON body into its parameter; replies go through webHttp's formatter.</summary>
    class WrappedBodyFormatter : IDispatchMessageFormatter
    {
        readonly MessagePartDescriptionCollection parts;
        readonly IDispatchMessageFormatter inner;

        public WrappedBodyFormatter(MessagePartDescriptionCollection parts, IDispatchMessageFormatter inner)
        {
            this.parts = parts;
            this.inner = inner;
        }

        public void DeserializeRequest(Message message, object[] parameters)
        {
            foreach (MessagePartDescription part in parts)
                parameters[part.Index] = part.Type.IsValueType ? Activator.CreateInstance(part.Type) : null;
            if (message.IsEmpty)
                return;
            XmlDictionaryReader reader = message.GetReaderAtBodyContents();
            reader.ReadStartElement();
            while (reader.MoveToContent() == XmlNodeType.Element)
            {
                MessagePartDescription part = parts.FirstOrDefault(p => p.Name == reader.LocalName);
                if (part == null)
                    reader.Skip();
                else
                    parameters[part.Index] = new DataContractJsonSerializer(part.Type, part.Name).ReadObject(reader, false);
            }
        }

        public Message SerializeReply(MessageVersion messageVersion, object[] parameters, object result)
        {
            return inner.SerializeReply(messageVersion, parameters, result);
        }
    }

    /// <summary>Sets HttpContext.Current for the call to a context on the request's URL; its Application is the site's.</summary>
    class HttpContextInitializer : ICallContextInitializer
    {
        public object BeforeInvoke(InstanceContext instanceContext, IClientChannel channel, Message message)
        {
            HttpContext previous = HttpContext.Current;
            if (previous == null)
            {
                Uri url = message.Headers.To ?? OperationContext.Current.IncomingMessageHeaders.To;
                HttpContext.Current = new HttpContext(new HttpRequest("", url.GetLeftPart(UriPartial.Path), url.Query.TrimStart('?')), new HttpResponse(TextWriter.Null));
            }
            return previous;
        }

        public void AfterInvoke(object correlationState)
        {
            HttpContext.Current = (HttpContext)correlationState;
        }
    }
}
