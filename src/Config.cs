/*
 * Plain data classes for a nested configuration document. Config holds a version, a cmd string and
 * an ApplicationInfo. ApplicationInfo groups update details, ad settings, a popup, a ga string and
 * app info.
 */
using UnityEngine;

public class Config
{
    public string version;
    public ApplicationInfo applicationInfo;

    public string cmd;
}
public class ApplicationInfo
{
    public UpdateInfo updateInfo;
    public AdvInfo advinfo;
    public Popup popup;

    public string ga;

    public Info info;
}
public class UpdateInfo
{
    public string title;
    public string url;
    public string content;
    public int force;
    public string version;
}
public class Admob
{
    public int status;
    public string bannerTop;
    public string bannerBottom;
    public string bannerFull;
}
public class Popup
{
    public int Id;
    public string title;
    public string titleUnsign;
    public string message;
    public string urlImage;
    public string textCancel;
    public string textOk;
    public string url;
    public string idApp;
    public int status;
    public int platform;
    public int type;
    public string createdate;
}
public class Info
{
    public string AppName;
    public string ClientSenderID;
    public bool ShowAds;
    public string Version;
}
public class AdvInfo
{
    /// <summary>
    /// Ad unit strings sit one level deeper, in AdvInfo.admob, rather than directly in
    /// ApplicationInfo.
    /// </summary>
    public Admob admob;
}
