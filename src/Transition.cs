/*
 * Animates a Vector3 property of a Transform, found by name through reflection, from its value at
 * construction to a target over a duration. Each Update maps elapsed time to a factor through the
 * chosen ease and transition type, then writes the interpolated value. Once the duration has
 * passed, it snaps to the target, marks itself ended and invokes the callback.
 */
using System.Reflection;
using UnityEngine;

public class Transition
{
    private enum PropertyType
    {
        VECTOR_3, VECTOR_2
    }

    private TransitionManager.TransitionType _transition;
    private AbstractEase _ease;
    private bool _ended;
    private Vector3 _start;
    private Vector3 _target;

    private float _factor;
    private float _timeStamp;
    private float _duration;

    private Transform _transform;
    private PropertyInfo _property;
    private VoidCallback _callback;

    public Transition(Transform targetObject, string property, Vector3 target, float duration, TransitionManager.Ease ease, TransitionManager.TransitionType transition = TransitionManager.TransitionType.NONE, VoidCallback callback = null) {
        _transform = targetObject;
        // The name must match a public Transform property holding a Vector3, such as position or
        // localScale. Otherwise the read on the next line fails.
        _property = typeof(Transform).GetProperty(property);
        _start = (Vector3)_property.GetValue(_transform, null);
        _target = target;
        _duration = duration;
        _callback = callback;
        _ease = TransitionManager.Instance.GetEase(ease);
        _transition = transition;

        // Time starts at construction, so any time spent queued before the first Update counts
        // against the duration.
        _timeStamp = Time.time;
    }

    public void ForceEnd(bool applyAnimation = false) {
        _ended = true;
        if (applyAnimation) {
            _property.SetValue(_transform, _target, null);
        }
        if (_callback != null) { _callback(); }
    }

    public bool Ended {
        get {
            return _ended;
        }
    }

    public void Update() {
        if (_ended) {
            return;
        }

        // Unity's null check is also true for a destroyed Transform, so the transition ends
        // quietly without calling the callback.
        if (_transform == null) {
            _ended = true;
            return;
        }

        if ((Time.time - _timeStamp) <= _duration) {
            switch (_transition) {
                case TransitionManager.TransitionType.IN:
                    _factor = (float)_ease.EaseIn(Time.time - _timeStamp, 0, 1, _duration);
                    break;
                case TransitionManager.TransitionType.OUT:
                    _factor = (float)_ease.EaseOut(Time.time - _timeStamp, 0, 1, _duration);
                    break;
                case TransitionManager.TransitionType.IN_OUT:
                    _factor = (float)_ease.EaseInOut(Time.time - _timeStamp, 0, 1, _duration);
                    break;
                case TransitionManager.TransitionType.NONE:
                    _factor = (float)_ease.EaseNone(Time.time - _timeStamp, 0, 1, _duration);
                    break;
            }
            
            // With start (0,0,0), target (10,0,0) and a factor of 0.5, this writes (5,0,0).
            Vector3 value = _start + (_factor * (_target - _start));
            _property.SetValue(_transform, value, null);
        } else {
            // Writing the exact target avoids leaving the property at the last eased value, which
            // can fall short of it.
            _property.SetValue(_transform, _target, null);
            _ended = true;
            if (_callback != null) { _callback(); }
        }
    }
}
