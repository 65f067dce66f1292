/*
 * Holds a user's account id, nickname, avatar URL, description and social network profiles. Their
 * setters are internal, so only this assembly fills them. GetAvatar downloads an avatar through
 * native code. On its first call it registers the two static dispatchers with native code. It then
 * wraps the caller's delegates in GCHandles and passes their addresses along. Native code answers
 * by calling OnGetAvatarSuccess or OnGetAvatarError with those addresses. Either dispatcher
 * recovers the caller's delegate, frees both handles and invokes it with the image path or the
 * error code and message.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Represents a user in skynest
/// </summary>
public class SkynestUser
{
    public enum UserType { Global = 0, Social }

    private string m_accountId;
    private string m_nickName;
    private string m_avatarUrl;
    private string m_description;
    private List<SkynestSocialNetworkProfile> m_socialNetworkProfiles;

    /// <summary>
    /// Represents a global user id
    /// </summary>
    public string AccountId { internal set { m_accountId = value; } get { return m_accountId; } }

    /// <summary>
    /// Represents a users social netoowrk identifier
    /// </summary>
    public string NickName { internal set { m_nickName = value; } get { return m_nickName; } }

    /// <summary>
    /// This is the avatar URL which can be used with the backend system to do download profile pictures.
    /// Please note that this url will always be used with REST.
    /// </summary>
    public string AvatarUrl { internal set { m_avatarUrl = value; } get { return m_avatarUrl; } }

    /// <summary>
    /// Represents the users social profile description
    /// </summary>
    public string Description { internal set { m_description = value; } get { return m_description; } }

    /// <summary>
    /// Represents the users social network profile
    /// </summary>
    public List<SkynestSocialNetworkProfile> SocialNetworkProfiles { internal set { m_socialNetworkProfiles = value; } get { return m_socialNetworkProfiles; } }

    #region Avatar download

    /// <summary>
    /// Native code calls back with these signatures. The two trailing ints are the handle addresses
    /// that GetAvatar passed in.
    /// </summary>
    public delegate void GetAvatarSuccessInternalDelegate(string path, int onSuccessPtr, int onErrorPtr);
    public delegate void GetAvatarErrorInternalDelegate(int errorcode, string message, int onSuccessPtr, int onErrorPtr);

    public delegate void GetAvatarSuccessDelegate(string path);
    public delegate void GetAvatarErrorDelegate(int errorcode, string message);


    [DllImport ("__Internal",EntryPoint="_skynest_user_get_avatar_image")]
    private static extern void _skynest_user_get_avatar_image(string avatarUrl, IntPtr onSuccessPrt, IntPtr onFailurePtr);
    
    //init internal function
    [DllImport ("__Internal",EntryPoint="_skynest_user_setCallbacks")]
    private static extern void _skynest_user_setCallbacks(GetAvatarSuccessInternalDelegate successCallback, GetAvatarErrorInternalDelegate errorCallback);

    private static bool _IsInitialized = false;

    public static void GetAvatar(string avatarUrl, GetAvatarSuccessDelegate onSuccess, GetAvatarErrorDelegate onError)
    {
        // Registration happens lazily on the first download. The flag is set after the native
        // call.
        if (!_IsInitialized)
        {
            _skynest_user_setCallbacks(OnGetAvatarSuccess, OnGetAvatarError);
            _IsInitialized = true;
        }

        // Both handles stay allocated until one of the dispatchers frees them.
        IntPtr getAvatarSuccessPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onSuccess));
        IntPtr getAvatarErrorPtr = GCHandle.ToIntPtr(GCHandle.Alloc(onError));

        _skynest_user_get_avatar_image(avatarUrl, getAvatarSuccessPtr, getAvatarErrorPtr);
    }

    private static void _FreeGCHandleForPtr(IntPtr ptrToBeFreed)
    {
        GCHandle refHandle = GCHandle.FromIntPtr(ptrToBeFreed);
        refHandle.Free();
    }

    [MonoPInvokeCallback(typeof(GetAvatarSuccessInternalDelegate))]
    public static void OnGetAvatarSuccess(string path, int onSuccessPtr, int onErrorPtr)
    {
        IntPtr successIntPtr = new IntPtr(onSuccessPtr);
        IntPtr errorIntPtr = new IntPtr(onErrorPtr);
        // Target is read before the frees below, because a freed handle no longer gives access to
        // the delegate.
        GetAvatarSuccessDelegate successDelegate = (GetAvatarSuccessDelegate)GCHandle.FromIntPtr(new IntPtr(onSuccessPtr)).Target;

        _FreeGCHandleForPtr(successIntPtr);
        _FreeGCHandleForPtr(errorIntPtr);

        successDelegate(path);
    }

    [MonoPInvokeCallback(typeof(GetAvatarErrorInternalDelegate))]
    public static void OnGetAvatarError(int errorcode, string message, int onSuccessPtr, int onErrorPtr)
    {
        IntPtr successIntPtr = new IntPtr(onSuccessPtr);
        IntPtr errorIntPtr = new IntPtr(onErrorPtr);
        GetAvatarErrorDelegate errorDelegate = (GetAvatarErrorDelegate)GCHandle.FromIntPtr(new IntPtr(onErrorPtr)).Target;

        _FreeGCHandleForPtr(successIntPtr);
        _FreeGCHandleForPtr(errorIntPtr);

        // The error handler runs after both handles are released.
        errorDelegate(errorcode, message);
    }

    #endregion
}
