/*
 * Contract for a social posting service. Results arrive as TwitterResult through four events whose
 * names pair with Init, AuthenticateUser, Post and LoadUserData.
 */
using System;
using UnityEngine;

public interface TwitterManagerInterface
{
    event Action<TwitterResult> OnTwitterInitedAction;
    event Action<TwitterResult> OnAuthCompleteAction;
    event Action<TwitterResult> OnPostingCompleteAction;
    event Action<TwitterResult> OnUserDataRequestCompleteAction;

    void Init(string consumer_key, string consumer_secret);
    void AuthenticateUser();
    void LoadUserData();
    void Post(string status);
    void Post(string status, Texture2D texture);
    void LogOut();
    /// <summary>
    /// IsAuthed and IsInited let a caller check state before using the other calls.
    /// </summary>
    bool IsAuthed();
    bool IsInited();
    TwitterUserInfo GetUserInfo();
}
