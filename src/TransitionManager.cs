/*
 * Drives Transition objects every frame from one scene instance, which also holds one shared ease
 * object per Ease value. Animate normally adds to the active list, but while Update iterates it
 * queues into a waiting list. This lets callbacks that start new transitions leave the list being
 * walked unchanged. Waiting items join the active list at the end of Update.
 */
using System.Collections.Generic;
using UnityEngine;

public class TransitionManager : MonoBehaviour
{
	public delegate void TransitionCallback();

	public enum Ease
	{
		BACK, BOUNCE, CIRC, CUBIC, ELASTIC, EXPO, LINEAR, QUAD, QUART, QUINT, SINE, STRONG
	}

	public enum TransitionType
	{
		NONE, IN, OUT, IN_OUT
	}

	private List<Transition> _transitions;
	private List<Transition> _waiting;
	private Dictionary<Ease, AbstractEase> _eases;
	private bool _lock;

	private static TransitionManager _instance;

	private void Awake() {
		// Instance stays null until Awake runs, and the Transition constructor depends on it.
		_instance = this;
        _waiting = new List<Transition>();
		_transitions = new List<Transition>();
		_eases = new Dictionary<Ease, AbstractEase>();
		_eases.Add(Ease.BACK, new Back());
		_eases.Add(Ease.BOUNCE, new Bounce());
		_eases.Add(Ease.CIRC, new Circ());
		_eases.Add(Ease.CUBIC, new Cubic());
		_eases.Add(Ease.ELASTIC, new Elastic());
		_eases.Add(Ease.EXPO, new Expo());
		_eases.Add(Ease.LINEAR, new Linear());
		_eases.Add(Ease.QUAD, new Quad());
		_eases.Add(Ease.QUART, new Quart());
		_eases.Add(Ease.QUINT, new Quint());
		_eases.Add(Ease.SINE, new Sine());
		_eases.Add(Ease.STRONG, new Strong());
	}

    public AbstractEase GetEase(Ease ease) {
        return _eases[ease];
    }

    public void Animate(Transition anim) {
        if (_lock) {
            _waiting.Add(anim);
            return;
        }
        _transitions.Add(anim);
    }

	public void Animate(Transform targetObject, string property, Vector3 target, float duration, Ease ease = Ease.LINEAR, TransitionType transition = TransitionType.NONE, VoidCallback callback = null) {
		Transition anim = new Transition(targetObject, property, target, duration, ease, transition, callback);
        Animate(anim);
	}

	private void Update() {
        // Nothing can be waiting here, because items only queue while _lock is set inside this
        // method.
        if (_transitions.Count < 1) { return; }

        _lock = true;
        int length = _transitions.Count;
        List<Transition> toRemove = null;
		for (int i = 0; i < length; i++) {
            Transition tween = _transitions[i];
            // Only transitions already ended are collected, so one that finishes during this pass
            // is removed on the next frame.
            if (tween.Ended) {
                if (toRemove == null) { toRemove = new List<Transition>(); }
                toRemove.Add(tween);
                continue;
            }

            tween.Update();
        }

        if (toRemove != null) {
            length = toRemove.Count;
            for (int i = 0; i < length; i++) {
                _transitions.Remove(toRemove[i]);
            }
        }
        // Lock is cleared before moving waiting items, so later Animate calls add directly again.
        _lock = false;

        if (_waiting.Count > 0) {
            length = _waiting.Count;
            for (int i = 0; i < length; i++) {
                _transitions.Add(_waiting[i]);
            }
            _waiting = new List<Transition>();
        }
	}

	public static TransitionManager Instance {
		get {
			return _instance;
		}
	}
}
