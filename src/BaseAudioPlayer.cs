/*
 * Wraps one AudioSource on a new GameObject and registers itself with an Updater component on that
 * object. Update eases the volume toward a fade target. RegisterClip loads clips from Resources
 * under Sounds/ into a key map, and it must run for a key before Play uses that key.
 */
using System.Collections.Generic;
using UnityEngine;

public class BaseAudioPlayer : IUpdateProxy
{
    private GameObject _go;
    private AudioSource _audioSource;

    private Dictionary<string, AudioClip> _clips;

    private float _target = 1;
    private int _speed = 5;

    public BaseAudioPlayer(string name)
    {
        _go = new GameObject(name);
        _go.AddComponent<Updater>().Init(this);
        _audioSource = _go.AddComponent<AudioSource>();
    }

    public void Update()
    {
        if (!Mathf.Approximately(_audioSource.volume, _target))
        {
            // Each call closes 1/_speed of the remaining gap, so a larger speed fades more slowly.
            // For example, with FadeTo(0.3f, 10) the volume goes from 1 to 0.93, then to 0.867,
            // and so on.
            _audioSource.volume += (_target - _audioSource.volume) / _speed;
        }
    }

    public void RegisterClip(string key, string clip)
    {
        if (_clips == null)
        {
            _clips = new Dictionary<string, AudioClip>();
        }

        // A key that is already registered keeps its first clip, and later registrations for it
        // are ignored.
        if (_clips.ContainsKey(key))
        {
            return;
        }

        _clips.Add(key, Resources.Load<AudioClip>("Sounds/" + clip));
    }

    public void Play(string key, bool loop = false, float volume = 1)
    {
        if (!loop)
        {
            _audioSource.PlayOneShot(_clips[key]);
        }
        else
        {
            _audioSource.clip = _clips[key];
            _audioSource.loop = true;
            _audioSource.Play();
        }

        // Play sets the volume directly, and Update then eases it back toward whatever target the
        // last FadeTo set.
        _audioSource.volume = volume;
    }

    public void FadeTo(float target, int speed = 5)
    {
        _target = target;
        _speed = speed;
    }

    public bool IsPlaying
    {
        get { return _audioSource.isPlaying; }
    }
}
