// Stand-in for the NGUI interface package: the widgets' state that the scripts set, tweens that say they
// play, and UIButtonMessage, which sends its function name to its target on a click.
using UnityEngine;

public class UIPanel : MonoBehaviour {
	public float alpha = 1;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UISprite : MonoBehaviour {
	public Color color;
}

public class UITweener : MonoBehaviour {
	public void Play(bool forward) {
		print(GetType().Name + " on " + gameObject.name + (forward ? " plays forward" : " plays backward"));
	}
}

public class TweenPosition : UITweener {
}

public class TweenRotation : UITweener {
}

public class UIButtonMessage : MonoBehaviour {
	public GameObject target;
	public string functionName;

	void OnClick() {
		target.SendMessage(functionName);
	}
}
