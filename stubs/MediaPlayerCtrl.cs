// Stand-in for the video plug-in's MediaPlayerCtrl component: Load reads the clip's duration from
// the mp4's moov/mvhd box; playing advances the seek position (ms) with Time. Nothing is drawn.
using System;
using System.IO;
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE
    {
        NOT_READY,
        READY,
        END,
        PLAYING,
        PAUSED,
        STOPPED,
        ERROR
    }

    public delegate void VideoFirstFrameReady();
    public delegate void VideoEnd();

    public VideoFirstFrameReady OnVideoFirstFrameReady;
    public VideoEnd OnEnd;
    public bool m_bAutoPlay;

    private MEDIAPLAYER_STATE _state = MEDIAPLAYER_STATE.NOT_READY;
    private float _position;
    private int _duration;
    private bool _firstFramePending;

    public void Load(string path)
    {
        if (path.StartsWith("file://"))
        {
            path = path.Substring("file://".Length);
        }
        _position = 0;
        _firstFramePending = false;
        try
        {
            _duration = ReadDuration(path);
        }
        catch (Exception e)
        {
            Debug.Log("MediaPlayerCtrl: cannot read " + path + ": " + e.Message);
            _duration = 0;
            _state = MEDIAPLAYER_STATE.ERROR;
            return;
        }
        _firstFramePending = true;
        _state = m_bAutoPlay ? MEDIAPLAYER_STATE.PLAYING : MEDIAPLAYER_STATE.READY;
    }

    public void Play()
    {
        if (_state != MEDIAPLAYER_STATE.NOT_READY && _state != MEDIAPLAYER_STATE.ERROR)
        {
            _state = MEDIAPLAYER_STATE.PLAYING;
        }
    }

    public void Pause()
    {
        if (_state == MEDIAPLAYER_STATE.PLAYING)
        {
            _state = MEDIAPLAYER_STATE.PAUSED;
        }
    }

    public void Stop()
    {
        _position = 0;
        if (_state != MEDIAPLAYER_STATE.NOT_READY && _state != MEDIAPLAYER_STATE.ERROR)
        {
            _state = MEDIAPLAYER_STATE.STOPPED;
        }
    }

    public void SeekTo(int iSeek)
    {
        _position = Math.Max(0, Math.Min(iSeek, _duration));
    }

    public void SetVolume(float fVolume)
    {
        // No sound is made.
    }

    public int GetSeekPosition()
    {
        return (int)_position;
    }

    public MEDIAPLAYER_STATE GetCurrentState()
    {
        return _state;
    }

    private void Update()
    {
        if (_state != MEDIAPLAYER_STATE.PLAYING)
        {
            return;
        }
        // The first playing frame only shows frame 0; the clip advances from the next one.
        if (_firstFramePending)
        {
            _firstFramePending = false;
            if (OnVideoFirstFrameReady != null) OnVideoFirstFrameReady();
            return;
        }
        _position += Time.deltaTime * 1000f;
        if (_position >= _duration)
        {
            _position = _duration;
            _state = MEDIAPLAYER_STATE.END;
            if (OnEnd != null) OnEnd();
        }
    }

    /// <summary>
    /// The mvhd payload: version and flags (4 bytes), then creation and modification times,
    /// timescale and duration (32-bit each in version 0; 64-bit times and duration in version 1).
    /// </summary>
    private static int ReadDuration(string path)
    {
        using (FileStream stream = File.OpenRead(path))
        {
            long start;
            long end;
            if (!FindBox(stream, 0, stream.Length, "moov", out start, out end) || !FindBox(stream, start, end, "mvhd", out start, out end))
            {
                throw new InvalidDataException("no moov/mvhd box");
            }
            byte[] box = Read(stream, start, 32);
            bool v1 = box[0] == 1;
            long timescale = BigEndian(box, v1 ? 20 : 12, 4);
            long duration = BigEndian(box, v1 ? 24 : 16, v1 ? 8 : 4);
            if (timescale <= 0)
            {
                throw new InvalidDataException("timescale 0");
            }
            return (int)(duration * 1000 / timescale);
        }
    }

    /// <summary>
    /// Walks the boxes in [pos, end) for one of that type; start and end bound its payload.
    /// </summary>
    private static bool FindBox(Stream stream, long pos, long end, string type, out long start, out long stop)
    {
        while (pos + 8 <= end)
        {
            byte[] header = Read(stream, pos, 8);
            long size = BigEndian(header, 0, 4);
            int headerSize = 8;
            if (size == 1)
            {
                size = BigEndian(Read(stream, pos + 8, 8), 0, 8);
                headerSize = 16;
            }
            else if (size == 0)
            {
                size = end - pos;
            }
            if (size < headerSize || pos + size > end)
            {
                break;
            }
            if (System.Text.Encoding.ASCII.GetString(header, 4, 4) == type)
            {
                start = pos + headerSize;
                stop = pos + size;
                return true;
            }
            pos += size;
        }
        start = 0;
        stop = 0;
        return false;
    }

    private static byte[] Read(Stream stream, long pos, int count)
    {
        byte[] bytes = new byte[count];
        stream.Position = pos;
        stream.ReadExactly(bytes, 0, count);
        return bytes;
    }

    private static long BigEndian(byte[] bytes, int offset, int count)
    {
        long value = 0;
        for (int i = 0; i < count; i++)
        {
            value = (value << 8) | bytes[offset + i];
        }
        return value;
    }
}
