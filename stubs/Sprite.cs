// Stand-in for the sprite library's Sprite component: it keeps the animation, colour and still frame
// that it is told to show, and draws nothing. An animation plays for animationLength seconds.
using UnityEngine;

public class Sprite : MonoBehaviour {
	const float animationLength = 0.5f;
	public string animation;
	public Color color = Color.white;
	public Vector2 lowerLeftPixel;
	float left;

	public void PlayAnim(string name) { animation = name; left = animationLength; }
	public bool IsAnimating() { return left > 0; }
	public void SetColor(Color c) { color = c; }
	public void RevertToStatic() { animation = null; left = 0; }

	void Update() { left -= Time.deltaTime; }
}
