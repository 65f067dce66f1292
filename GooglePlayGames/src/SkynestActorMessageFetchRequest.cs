/*
 * Fetches a batch of an actor's messages through native code, starting from a cursor and going
 * forward or backward. On first use, _StartRequest registers the two static callbacks. It then
 * pins this request with a GCHandle and passes the pointer with the cursor, direction and count.
 * Either callback frees the handle. On success the JSON array is parsed into messages and their
 * number logged. On failure the error code is logged.
 */
using System;
using System.Runtime.InteropServices;

using BaseUtils;

using Pathfinding.Serialization.JsonFx;

public class SkynestActorMessageFetchRequest : SkynestActorRequest
{
    public enum FetchDirection { FetchForward, FetchBackward };

    #region Managed -> Native API

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_set_fetch_callbacks(UnmanagedRequestHandler successHandler, UnmanagedRequestErrorHandler errorHandler);

    [DllImport("__Internal")]
    private static extern void _skynest_messaging_fetch_message(System.IntPtr skynestActorProxyHandle, System.IntPtr thisRequestInstancePtr, string cursor, FetchDirection fetchDirection, uint amount);

    #endregion

    /// <summary>
    /// The flag is static, so it is shared by every fetch request and stays false until the first
    /// start.
    /// </summary>
    private static bool m_hasInitializedCallbacks;

    private FetchDirection m_fetchDirection;

    private string m_cursor; // can be null

    /// <summary>
    /// Zero means DefaultAmount is used at start time. If that is also zero, zero is passed to
    /// native code.
    /// </summary>
    private uint m_amount; // optional - when 0, will use default amount of messages to fetch

    #region Constructors

    /// <summary>
    /// The defaults are forward, no cursor, and the shared default count.
    /// </summary>
    public SkynestActorMessageFetchRequest(SkynestActorProxy actor)
        : base(actor)
    {
        m_fetchDirection = FetchDirection.FetchForward;
        m_cursor = null;
        m_amount = 0;
    }

    public SkynestActorMessageFetchRequest(SkynestActorProxy actor,
                                           string cursor,
                                           FetchDirection fetchDirection,
                                           uint amount)
        : base(actor)
    {
        m_fetchDirection = fetchDirection;
        m_cursor = cursor;
        m_amount = amount;
    }

    #endregion

	#region Public Properties
    
    public FetchDirection Direction {
        set {
            m_fetchDirection = value;
        }
    }
    
    public string Cursor {
        set {
            m_cursor = value;
        }
    }
    
    public uint Amount {
        set {
            m_amount = value;
        }
    }
    
    /// <summary>
    /// Shared by all fetch requests and read when each one starts, so a change affects only
    /// requests not yet started.
    /// </summary>
    private static uint s_defaultAmount = 0;
    public static uint DefaultAmount {
        set {
            s_defaultAmount = value;
        }
    }
	
	#endregion

    #region ILoadRequest Implementation

    override protected void _StartRequest()
    {
        if (!m_hasInitializedCallbacks)
        {
            _skynest_messaging_set_fetch_callbacks(OnMessageFetched, OnMessageFetchError);
            m_hasInitializedCallbacks = true;
        }

        // The handle keeps this request alive until native code answers; the answer frees it.
        System.IntPtr thisRequest = GCHandle.ToIntPtr(GCHandle.Alloc(this));
        // With amount 0 and DefaultAmount 25, 25 is requested. With amount 10, 10 is requested
        // whatever the default.
        _skynest_messaging_fetch_message(m_actor.NativeHandle, thisRequest, m_cursor, m_fetchDirection, m_amount != 0 ? m_amount : s_defaultAmount);
    }

    #endregion

    #region Native -> Managed Callbacks

    [MonoPInvokeCallback(typeof(UnmanagedRequestHandler))]
    public static void OnMessageFetched(int skynestActorProxyHandle, int requestHandle, string fetchedMessagesAsJson)
    {
        GCHandle.FromIntPtr(new System.IntPtr(requestHandle)).Free();

        // The handle is freed before parsing, so a parse failure cannot leave it pinned.
        SkynestActorProxy.Message[] messages = JsonReader.Deserialize<SkynestActorProxy.Message[]>(fetchedMessagesAsJson);
        UnityEngine.Debug.Log("SkynestActorMessageFetchRequest: fetched " + messages.Length + " messages");
    }

    [MonoPInvokeCallback(typeof(UnmanagedRequestErrorHandler))]
    public static void OnMessageFetchError(int skynestActorProxyHandle, int requestHandle, int theError)
    {
        GCHandle.FromIntPtr(new System.IntPtr(requestHandle)).Free();
        UnityEngine.Debug.LogWarning("SkynestActorMessageFetchRequest: fetch failed with error " + theError);
    }

    #endregion
}
