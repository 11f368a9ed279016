/*
 * Holds one quiz video parsed from a JSON node: its id, URL, length and whether the correct answer
 * is positive. Ready asks the app's download tracker whether the URL has been fetched.
 */
using SimpleJSON;
using UnityEngine;

public class Video
{
    private string _id;
    private string _url;
    private bool _result;
    private int _length;

    public Video(JSONNode videoNode)
    {
        _id = videoNode["id"].Value;
        _url = videoNode["video"].Value;
        _length = videoNode["length"].AsInt;
        // Only a result of 1 counts as true; any other value reads as false.
        _result = videoNode["result"].AsInt == 1;
    }

    public string Id
    {
        get { return _id; }
    }

    public string Url
    {
        get { return _url; }
    }

    public bool Result
    {
        get { return _result; }
    }

    public int Length
    {
        get { return _length; }
    }

    public bool Ready
    {
        get { return AppController.Instance.Downloads.Downloaded(_url); }
    }
}
