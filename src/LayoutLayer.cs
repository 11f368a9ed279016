/*
 * Named container that stores the layout it currently holds and a flag marking a switch in
 * progress. It has no switching logic of its own. The constructor names the GameObject after the
 * layer type.
 */
using UnityEngine;

public class LayoutLayer : AbstractViewElement {
    #region Variables
    private string _layerType;
    private AbstractLayout _current;

    private bool _switching;
    #endregion

    public LayoutLayer (string layer) : base () {
        _layerType = layer;
		RectTransform.gameObject.name = _layerType;
    }

    #region Getters and Setters
    public string LayerType {
        get {
            return _layerType;
        }
    }

    public AbstractLayout Current {
        get {
            return _current;
        }

        set {
            _current = value;
        }
    }

    public T GetCurrent<T> () where T : AbstractLayout {
        // Returns null when no layout is set or when the current one is not a T.
        return _current as T;
    }
	
	public bool Switching {
		get {
			return _switching;
		}

		set {
			_switching = value;
		}
	}
    #endregion
}
