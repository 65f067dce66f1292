/*
 * Asks another actor something through native code and takes its reply. On first use,
 * _StartRequest registers three static callbacks. It then pins this request with a GCHandle and
 * passes that pointer along with the message serialized to JSON. Native code answers with the
 * pointer. On sent, the request raises MessageSent and stays pinned. On a received reply, the
 * handle is freed and the reply is deserialized into the response. On error, the handle is freed
 * and a warning is logged.
 */
using System;
using System.Runtime.InteropServices;

using Pathfinding.Serialization.JsonFx;

public class SkynestActorMessageAskRequest : SkynestActorRequest
{
    public delegate void MessageSentHandler(SkynestActorMessageAskRequest sender);

    #region Managed -> Native API

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_set_ask_callbacks(UnmanagedRequestHandler askAndReceivedHandler, UnmanagedRequestHandler sentHandler, UnmanagedRequestErrorHandler errorHandler);

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_ask_message(System.IntPtr skynestActorProxyHandle, System.IntPtr thisRequestInstancePtr, string messageJson);

    #endregion

    // Message to send
    private SkynestActorProxy.Message m_message;

    // Only used in Ask&Received case - stores the response we get from recipient
    private SkynestActorProxy.Message m_responseMessage;

    /// <summary>
    /// The flag is static, so the callbacks are registered once for all ask requests.
    /// </summary>
    private static bool m_hasInitializedCallbacks = false;

    public event MessageSentHandler MessageSent;

    #region Constructors

    /// <summary>
    /// The message can still be replaced through Message before the request starts.
    /// </summary>
    public SkynestActorMessageAskRequest(SkynestActorProxy actor, SkynestActorProxy.Message message)
        : base(actor)
    {
        m_message = message;
    }

    #endregion

	
	#region Public Properties
    
    public SkynestActorProxy.Message Message {
        set {
            m_message = value;
        }
    }
    
    /// <summary>
    /// Only the received callback writes this, and the class offers no getter for it.
    /// </summary>
    public SkynestActorProxy.Message ResponseMessage {
        set {
            m_responseMessage = value;
        }
    }
	
	#endregion
	
    #region ILoadRequest Implementation

    protected override void _StartRequest()
    {
        if (!m_hasInitializedCallbacks)
        {
            _skynest_messaging_set_ask_callbacks(OnMessageAskedAndReceived, OnMessageAskedAndSent, OnMessageAskError);
            m_hasInitializedCallbacks = true;
        }

        // The handle keeps this request alive until native code answers; the answer frees it.
        System.IntPtr thisRequest = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        _skynest_messaging_ask_message(m_actor.NativeHandle, thisRequest, JsonWriter.Serialize(m_message));
    }

    #endregion

    #region Native -> Managed Callbacks

    [MonoPInvokeCallback(typeof(UnmanagedRequestHandler))]
    public static void OnMessageAskedAndReceived(int skynestActorProxyHandle, int requestHandle, string recipientsResponseMessage)
    {
        // The int from native code is rebuilt into the pointer made in _StartRequest. Once freed,
        // that handle must not be resolved again.
        GCHandle handle = GCHandle.FromIntPtr(new System.IntPtr(requestHandle));
        SkynestActorMessageAskRequest request = (SkynestActorMessageAskRequest)handle.Target;
        // Target is read before Free, since a freed handle no longer resolves.
        handle.Free();

        request.ResponseMessage = JsonReader.Deserialize<SkynestActorProxy.Message>(recipientsResponseMessage);
    }

    [MonoPInvokeCallback(typeof(UnmanagedRequestHandler))]
    public static void OnMessageAskedAndSent(int skynestActorProxyHandle, int requestHandle, string idOfSentMessage)
    {
        // The handle stays: a reply may still follow the sent message.
        SkynestActorMessageAskRequest request = (SkynestActorMessageAskRequest)GCHandle.FromIntPtr(new System.IntPtr(requestHandle)).Target;
        if (request.MessageSent != null)
        {
            request.MessageSent(request);
        }
    }

    [MonoPInvokeCallback(typeof(UnmanagedRequestErrorHandler))]
    public static void OnMessageAskError(int skynestActorProxyHandle, int requestHandle, int theError)
    {
        // The handle is freed without reading its target, so no error reaches the request's
        // listeners.
        GCHandle.FromIntPtr(new System.IntPtr(requestHandle)).Free();
        UnityEngine.Debug.LogWarning("SkynestActorMessageAskRequest: ask failed with error " + theError);
    }

    #endregion
}
