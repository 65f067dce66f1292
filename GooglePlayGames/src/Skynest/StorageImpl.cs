/*
 * Connects a native key-value storage library to managed handlers. Initialize must run once before
 * any Get or Set, so that native code knows the nine static dispatcher methods; later calls to
 * Initialize return early. Each Get or Set wraps the caller's delegates in GCHandles and passes
 * their addresses to the native call. Native code later calls one of the dispatchers with those
 * addresses as ints. The dispatcher turns each int back into a handle, reads the caller's delegate
 * from the handle's Target and invokes it. All dispatchers except the conflict one free the
 * success and error or failure handles before invoking. Account-id reads join the ids with ';' on
 * the way out and split the returned 'id::value' pairs on the way back.
 */
using System;
/**
 * The native Skynest Storage call needs a fixed signature and a callback where the api implementation is called again super nested. 
 * To make this easier to follow we have this second wrapper here doing exactly only Storage specific things.
 * It is cleaner to keep this code up here in the action and does not need any changes whenever new native callbacks are passed.
 */
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Skynest
{
    public partial class StorageImpl {

        /// <summary>
        /// Each native call receives the integer value of the scope, so the numbers 1 and 2 are
        /// what the native side sees.
        /// </summary>
        public enum Scope {
            [Obsolete("Please use Scope.ClientWideScope instead")]
            DistributionChannelWideScope = 2,
            ClientWideScope = 1
        }

        /// <summary>
        /// Native code calls back through these signatures. The trailing int arguments are the
        /// GCHandle addresses that Get or Set passed in, which lets a dispatcher find the caller's
        /// handlers.
        /// </summary>
        private delegate void GetCallbackDispatcher(string key, string value, int onSuccessPtr, int onErrorPtr);
        private delegate void GetErrorCallbackDispatcher(string key, int errorCode, int onSuccessPtr, int onErrorPtr);
        private delegate void GetByAccountIdCallbackDispatcher(string key, string value, int onSuccessPtr, int onErrorPtr);
        private delegate void GetByAccountIdErrorCallbackDispatcher(string key, int errorCode, int onSuccessPtr, int onErrorPtr);

        [Obsolete]
        private delegate void SetCallbackDispatcher(string key, int onSuccessPtr, int onErrorPtr);
        [Obsolete]
        private delegate void SetErrorCallbackDispatcher(string key, int errorCode, string localValue, string remoteValue, int onSuccessPtr, int onErrorPtr);

        /// <summary>
        /// The current Set path carries three handle addresses: success, failure and conflict. The
        /// conflict dispatcher returns a string, which is the value native code receives back.
        /// </summary>
        private delegate void SetSuccessCallbackDispatcher (string key, int onSuccessPtr, int onFailurePtr, int onConflictPtr);
        private delegate void SetFailureCallbackDispatcher (string key, int errorCode, int onSuccessPtr, int onFailurePtr, int onConflictPtr);
        private delegate string SetConflictCallbackDispatcher (string key, string localValue, string remoteValue, int onConflictPtr);

        /// <summary>
        /// "__Internal" binds these externs to functions linked into the app binary itself rather
        /// than to a separately loaded library.
        /// </summary>
        [DllImport ("__Internal",EntryPoint="_skynest_storage_get")]
        private static extern void _skynest_storage_get(Scope scope, string key, IntPtr onSuccessDelegatePtr, IntPtr onErrorDelegatePtr);

        [DllImport ("__Internal",EntryPoint="_skynest_storage_get_by_accountId")]
        private static extern void _skynest_storage_get_by_accountId(Scope scope, string accountIDs, string key, IntPtr onSuccessDelegatePtr, IntPtr onErrorDelegatePtr);

        [Obsolete]
        [DllImport ("__Internal",EntryPoint="_skynest_storage_set_deprecated")]
        private static extern void _skynest_storage_set_deprecated(Scope scope, string key, string value, IntPtr onSuccessDelegatePtr, IntPtr onErrorDelegatePtr, SkynestStorage.StorageUploadMode mode);

        [DllImport ("__Internal",EntryPoint="_skynest_storage_set")]
        private static extern void _skynest_storage_set(Scope scope, string key, string value, IntPtr onSuccessDelegatePtr, IntPtr onFailureDelegatePtr, IntPtr onConflictDelegatePtr, SkynestStorage.StorageUploadMode mode);

        /// <summary>
        /// Native code learns the dispatchers from this call. The arguments are matched by
        /// position, so their order must stay in step with the native prototype.
        /// </summary>
        [DllImport ("__Internal",EntryPoint="_skynest_storage_setCallbacks")]
        private static extern void _skynest_storage_setCallbacks(
                GetCallbackDispatcher getCallbackDispatcher,
                GetErrorCallbackDispatcher errorCallbackDispatcher, 
                SetCallbackDispatcher successSetCallback,
                SetErrorCallbackDispatcher errorSetCallback,

                SetSuccessCallbackDispatcher setSuccessCallbackDispatcher,
                SetFailureCallbackDispatcher failureSetCallback,
                SetConflictCallbackDispatcher conflictSetCallback,

                GetByAccountIdCallbackDispatcher successGetByAccountIdCallback, 
                GetByAccountIdErrorCallbackDispatcher errorGetByAccountIdCallback);

        [DllImport ("__Internal",EntryPoint="_skynest_storage_destroy")]
        private static extern void _skynest_storage_destroy();
        
        /// <summary>
        /// This flag guards against registering the dispatchers twice.
        /// </summary>
        private static bool _IsInitialized = false;

        public static void Initialize()
        {
            if(_IsInitialized)
            {
                return;
            }
            
            // The flag is set before the native registration, so any later call returns at the
            // check above.
            _IsInitialized = true;
            
            _skynest_storage_setCallbacks(
                    OnGetSuccess, 
                    OnGetError, 
                    OnSetSuccessDeprecated, 
                    OnSetError,
                    OnSetSuccess, 
                    OnSetFailure, 
                    OnSetConflict,
                    OnGetByAccountIdSuccess,
                    OnGetByAccountIdError);
        }
        
        /// <summary>
        /// _IsInitialized stays true after this call, so a later Initialize call returns early and
        /// does not register the dispatchers again.
        /// </summary>
        public static void CleanupNativeStorage()
        {
            _skynest_storage_destroy();
        }

        public static void Get(Scope scope, string key, SkynestStorage.GetSuccessHandler onSuccess, SkynestStorage.GetErrorHandler onError)
        {
            // GCHandle.Alloc keeps each delegate reachable while only native code holds its
            // address. The handle stays allocated until a dispatcher frees it.
            IntPtr getSuccessPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onSuccess));
            IntPtr getErrorPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onError));
            // Whichever of OnGetSuccess or OnGetError native code calls frees both of these
            // handles.
            _skynest_storage_get(scope, key, getSuccessPtr, getErrorPtr);
        }
        
        [Obsolete]
        public static void Set(Scope scope, string key, string value, SkynestStorage.SetSuccessHandler onSuccess, SkynestStorage.SetErrorHandler onError, SkynestStorage.StorageUploadMode mode)
        {
            IntPtr setSuccessPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onSuccess));
            IntPtr setErrorPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onError));
            // This call is answered by OnSetSuccessDeprecated or OnSetError, and each of them
            // frees both handles.
            _skynest_storage_set_deprecated(scope, key, value, setSuccessPtr, setErrorPtr, mode);
        }
        
        public static void Set(Scope scope, string key, string value, SkynestStorage.SetSuccessHandler onSuccess, SkynestStorage.SetFailureHandler onFailure, SkynestStorage.SetConflictHandler onConflict, SkynestStorage.StorageUploadMode mode)
        {
            IntPtr setSuccessPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onSuccess));
            IntPtr setFailurePtr = GCHandle.ToIntPtr(GCHandle.Alloc(onFailure));
            IntPtr setConflictPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onConflict));
            // Native code reports back through OnSetSuccess, OnSetFailure or OnSetConflict, and
            // the conflict dispatcher can return a chosen value.
            _skynest_storage_set(scope, key, value, setSuccessPtr, setFailurePtr, setConflictPtr, mode);
        }

        public static void Get(Scope scope, string[] accountIds, string key, SkynestStorage.GetByAccountIdHandler onSuccess, SkynestStorage.GetByAccountIdErrorHandler onError)
        {
            IntPtr getByAccountIdSuccessPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onSuccess));
            IntPtr getByAccountIdErrorPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onError));
            // The ids are joined with ';', so ["a", "b"] is sent as "a;b". OnGetByAccountIdSuccess
            // splits the reply on the same separator.
            _skynest_storage_get_by_accountId(scope, String.Join(";", accountIds), key, getByAccountIdSuccessPtr, getByAccountIdErrorPtr);
        }
        
        /// <summary>
        /// After Free, the delegate the handle pointed to can be collected, so the same address
        /// must not be turned back into a handle.
        /// </summary>
        private static void _FreeGCHandleForPtr(IntPtr ptrToBeFreed)
        {
            GCHandle refHandle = GCHandle.FromIntPtr(ptrToBeFreed);
            refHandle.Free();
        }

        #region Storage callback backcalls

        /// <summary>
        /// The attribute lets native code call this static method in ahead-of-time builds such as
        /// iOS, where instance delegates cannot be used.
        /// </summary>
        [MonoPInvokeCallback(typeof(GetCallbackDispatcher))]
        public static void OnGetSuccess(string key, string value, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successIntPtr = new IntPtr(onSuccessPtr);
            IntPtr errorIntPtr = new IntPtr(onErrorPtr);
            // The delegate is read from Target before the handles are freed, because a freed
            // handle no longer gives access to it.
            SkynestStorage.GetSuccessHandler successDelegate = (SkynestStorage.GetSuccessHandler) GCHandle.FromIntPtr(new IntPtr(onSuccessPtr)).Target;

            _FreeGCHandleForPtr(successIntPtr);
            _FreeGCHandleForPtr(errorIntPtr);

            // The handler runs only after both handles are released, so an exception it throws
            // leaves no handle behind.
            successDelegate(key, value);
        }
        
        [MonoPInvokeCallback(typeof(GetErrorCallbackDispatcher))]
        public static void OnGetError(string key, int errorCode, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successIntPtr = new IntPtr(onSuccessPtr);
            IntPtr errorIntPtr = new IntPtr(onErrorPtr);
            SkynestStorage.GetErrorHandler errorDelegate = (SkynestStorage.GetErrorHandler) GCHandle.FromIntPtr(new IntPtr(onErrorPtr)).Target;

            _FreeGCHandleForPtr(successIntPtr);
            _FreeGCHandleForPtr(errorIntPtr);

            // Casting the int to the enum keeps the value even when it matches no named member.
            errorDelegate(key, (SkynestStorageError) errorCode);
        }

        [MonoPInvokeCallback(typeof(SetCallbackDispatcher))]
        [Obsolete]
        public static void OnSetSuccessDeprecated (string key, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successPtr = new IntPtr(onSuccessPtr);
            IntPtr errorPtr = new IntPtr(onErrorPtr);
            SkynestStorage.SetSuccessHandler successDelegate = ( SkynestStorage.SetSuccessHandler ) GCHandle.FromIntPtr( successPtr ).Target;
            
            _FreeGCHandleForPtr( successPtr );
            _FreeGCHandleForPtr( errorPtr );
            
            successDelegate( key );
        }
        
        [MonoPInvokeCallback(typeof(SetErrorCallbackDispatcher))]
        [Obsolete]
        public static void OnSetError (string key, int errorCode, string localValue, string remoteValue, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successPtr = new IntPtr(onSuccessPtr);
            IntPtr errorPtr = new IntPtr(onErrorPtr);
            // The deprecated error path hands both the local and the remote value to the caller,
            // so the caller can resolve the clash itself.
            SkynestStorage.SetErrorHandler errorDelegate = ( SkynestStorage.SetErrorHandler ) GCHandle.FromIntPtr( errorPtr ).Target;
            
            _FreeGCHandleForPtr( successPtr );
            _FreeGCHandleForPtr( errorPtr );
            errorDelegate( key, ( SkynestStorageError ) errorCode, localValue, remoteValue );
        }

        [MonoPInvokeCallback(typeof(SetSuccessCallbackDispatcher))]
        public static void OnSetSuccess (string key, int onSuccessPtr, int onFailurePtr, int onConflictPtr)
        {
            IntPtr successPtr = new IntPtr (onSuccessPtr);
            IntPtr failurePtr = new IntPtr (onFailurePtr);
            IntPtr conflictPtr = new IntPtr (onConflictPtr);
            SkynestStorage.SetSuccessHandler successDelegate = ( SkynestStorage.SetSuccessHandler ) GCHandle.FromIntPtr( successPtr ).Target;
            
            _FreeGCHandleForPtr (successPtr);
            _FreeGCHandleForPtr (failurePtr);

            successDelegate (key);
        }

        [MonoPInvokeCallback(typeof(SetFailureCallbackDispatcher))]
        public static void OnSetFailure(string key, int errorCode, int onSuccessPtr, int onFailurePtr, int onConflictPtr)
        {
            IntPtr successPtr = new IntPtr (onSuccessPtr);
            IntPtr failurePtr = new IntPtr (onFailurePtr);
            IntPtr conflictPtr = new IntPtr (onConflictPtr);
            SkynestStorage.SetFailureHandler failureDelegate = ( SkynestStorage.SetFailureHandler ) GCHandle.FromIntPtr( failurePtr ).Target;
            
            _FreeGCHandleForPtr (successPtr);
            _FreeGCHandleForPtr (failurePtr);

            failureDelegate (key, (SkynestStorageError) errorCode);
        }

        /// <summary>
        /// Hands the two conflicting values to the caller's conflict handler and returns the value
        /// it picks to native code.
        /// </summary>
        [MonoPInvokeCallback(typeof(SetConflictCallbackDispatcher))]
        public static string OnSetConflict(string key, string localValue, string remoteValue, int onConflictPtr)
        {
            // The handle is read here but not freed. The handler's returned string goes back to
            // native code as the value to keep.
            SkynestStorage.SetConflictHandler conflictDelegate = (SkynestStorage.SetConflictHandler) GCHandle.FromIntPtr(new IntPtr(onConflictPtr)).Target;

            return conflictDelegate(key, localValue, remoteValue);
        }

        [MonoPInvokeCallback(typeof(GetByAccountIdCallbackDispatcher))]
        public static void OnGetByAccountIdSuccess(string key, string accountData, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successIntPtr = new IntPtr(onSuccessPtr);
            IntPtr errorIntPtr = new IntPtr(onErrorPtr);
            SkynestStorage.GetByAccountIdHandler successHandler = (SkynestStorage.GetByAccountIdHandler) GCHandle.FromIntPtr(new IntPtr(onSuccessPtr)).Target;

            _FreeGCHandleForPtr(successIntPtr);
            _FreeGCHandleForPtr(errorIntPtr);

            StringDictionary result = new StringDictionary();

            // accountData such as "p1::x;p2::y" splits into "p1::x" and "p2::y".
            string[] results = accountData.Split(';');

            foreach (string pair in results)
            {
                // Each pair splits on "::", so "p1::x" gives key "p1" and value "x", and "p1::"
                // gives an empty value. For "a::b::c", only "a" and "b" are used.
                string[] currentResult = pair.Split(new String[] {"::"}, StringSplitOptions.None);

                // StringDictionary treats keys without regard to case, and Add throws on a key
                // that is already present.
                result.Add(currentResult[0], currentResult[1]);
            }

            successHandler(key, result);
        }

        [MonoPInvokeCallback(typeof(GetByAccountIdErrorCallbackDispatcher))]
        public static void OnGetByAccountIdError(string key, int errorCode, int onSuccessPtr, int onErrorPtr)
        {
            IntPtr successIntPtr = new IntPtr(onSuccessPtr);
            IntPtr errorIntPtr = new IntPtr(onErrorPtr);
            SkynestStorage.GetByAccountIdErrorHandler errorDelegate = (SkynestStorage.GetByAccountIdErrorHandler) GCHandle.FromIntPtr(new IntPtr(onErrorPtr)).Target;

            _FreeGCHandleForPtr(successIntPtr);
            _FreeGCHandleForPtr(errorIntPtr);

            errorDelegate(key, (SkynestStorageError) errorCode);
        }

        #endregion
    }
}
