/*
 * Static helpers that start LeanTween scale, color and move animations on Unity objects and return
 * as soon as the tweens are queued. The looping effects chain two tweens through completion
 * callbacks, and the second callback calls the method again to repeat, so each repeat starts after
 * the earlier call has already returned. The squash and target loops stop only when shouldLoop is
 * false, while the color loop never stops. The helpers share no state.
 */
using UnityEngine;

public class UIEffects : MonoBehaviour
{
	/// <summary>
	/// Tweens to a y-stretched scale, then to an x-stretched scale; with startScale (1,1,1) and
	/// scaleFactor 1.2 these are (1,1.2,1) and (1.2,1,1). It never tweens back to startScale, so
	/// with shouldLoop false it ends on the x-stretched scale.
	/// </summary>
	public static void squashElement (GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (scaleFactor * startScale.x, startScale.y, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						// Each pass takes two squashTime intervals before it restarts.
						squashElement(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}

	/// <summary>
	/// Goes from the current color to toColor and then back to fromColor, repeating with no exit
	/// condition.
	/// </summary>
	public static void interpolateColor(RectTransform obj, Color fromColor, Color toColor, float scaleTime)
	{
		LeanTween.color (obj, toColor, scaleTime).setOnComplete (() => {
			LeanTween.color(obj, fromColor, scaleTime).setOnComplete(
				() => {
					interpolateColor(obj,fromColor,toColor,scaleTime);
				});
		});
	}

	/// <summary>
	/// Snaps to fromScale before the delay starts, so the object shows fromScale while it waits; it
	/// uses the default ease and no overshoot.
	/// </summary>
	public static void scaleElementToZero(GameObject obj, Vector3 fromScale, Vector3 toScale, float scaleTime, float delay)
	{
		obj.transform.localScale = fromScale;
		LeanTween.scale (obj, toScale, scaleTime).setDelay(delay);
	}

	/// <summary>
	/// Matches scaleElementToZero except for the easeOutBack ease, which overshoots toScale before
	/// it settles.
	/// </summary>
	public static void scaleElementFromZero(GameObject obj, Vector3 fromScale, Vector3 toScale, float scaleTime, float delay)
	{
		obj.transform.localScale = fromScale;
		LeanTween.scale (obj, toScale, scaleTime).setDelay(delay).setEase(LeanTweenType.easeOutBack);
	}

	/// <summary>
	/// The position snaps to fromPos at once, even when delay is greater than zero; the move then
	/// eases in quadratically.
	/// </summary>
	public static void moveElementFrom(GameObject obj, Vector3 fromPos, Vector3 toPos, float moveTime, float delay) 
	{
		obj.transform.localPosition = fromPos;
		LeanTween.move (obj, toPos, moveTime).setDelay(delay).setEase(LeanTweenType.easeInQuad);
	}

	/// <summary>
	/// Each half takes 0.5 × highlightTime; with highlightTime 0.4, that is 0.2 s up and 0.2 s
	/// back. It starts from the current scale, not from originalScale.
	/// </summary>
	public static void highlightElement(GameObject obj, Vector3 originalScale, Vector3 scaleUp, float highlightTime) {
		LeanTween.scale (obj, scaleUp, 0.5f * highlightTime).setEase(LeanTweenType.easeOutBack).setOnComplete (() => {
			LeanTween.scale(obj, originalScale, 0.5f * highlightTime).setEase(LeanTweenType.easeOutBack);
		});
	}

	/// <summary>
	/// Only y changes: it alternates between scaleFactor × y and half of y. With startScale (1,1,1)
	/// and factor 1.5, the tweens go to (1,1.5,1) and then (1,0.5,1).
	/// </summary>
	public static void acquireTarget(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
	/// <summary>
	/// Same body as acquireTarget, but it loops by calling itself.
	/// </summary>
	public static void acquireTarget1(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget1(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
	/// <summary>
	/// Same body as acquireTarget, but it loops by calling itself.
	/// </summary>
	public static void acquireTarget2(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget2(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
	/// <summary>
	/// Same body as acquireTarget, but it loops by calling itself.
	/// </summary>
	public static void acquireTarget3(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget3(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
	/// <summary>
	/// Same body as acquireTarget, but it loops by calling itself.
	/// </summary>
	public static void acquireTarget4(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget4(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
	/// <summary>
	/// Same body as acquireTarget, but it loops by calling itself.
	/// </summary>
	public static void acquireTarget5(GameObject obj, Vector3 startScale, float scaleFactor, float squashTime, bool shouldLoop)
	{
		Vector3 horizontalScale = new Vector3 (startScale.x, startScale.y * 0.5f, startScale.z);
		Vector3 verticalScale = new Vector3 (startScale.x, scaleFactor * startScale.y, startScale.z);

		LeanTween.scale (obj, verticalScale, squashTime).setEase (LeanTweenType.easeInOutQuad).setOnComplete (() => {
			LeanTween.scale(obj, horizontalScale, squashTime).setEase(LeanTweenType.easeInOutQuad).setOnComplete(
				() => {
					if(shouldLoop){
						acquireTarget5(obj,startScale,scaleFactor,squashTime, shouldLoop);
					}
				});
		} );
	}
}
