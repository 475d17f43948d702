using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 객체와 하위 자식들을 깜빡임 효과
/// </summary>
public class Flicker : MonoBehaviour {

	private const float fadeInDuration = 0.75f;		// 0.75초 동안 밝아짐
	private const float fadeOutDuration = 1.5f;		// 1.5초 동안 어두워짐

	private MaskableGraphic[] graphics;		// 자기자신과 하위 인스턴스의 Graphic 객체 전체

	private void Awake()
	{
		// Graphics added as children after Awake are not pulsed.
		graphics = GetComponentsInChildren<MaskableGraphic>();
	}
		
	private void Start()
	{
		// OnEnable also starts a fade-out, so on first activation two loops run side by side.
		StartCoroutine(Fadeout());
	}

	private void OnEnable()
	{
		StartCoroutine(Fadeout());
	}

	private void OnDisable()
	{
		// Stops the pulse loop; enabling again starts a new one from fade-out.
		StopAllCoroutines();
	}

	//-- Deferred Call
	private IEnumerator Fadein()
	{
		for (int i=0; i<graphics.Length; i++) {
			// CrossFadeAlpha changes the canvas renderer alpha and leaves each graphic's colour
			// untouched.
			graphics[i].CrossFadeAlpha(1, fadeInDuration, false);
		}
		yield return new WaitForSeconds(fadeInDuration);
		StartCoroutine(Fadeout());
	}

	//-- Deferred Call
	private IEnumerator Fadeout()
	{
		for (int i=0; i<graphics.Length; i++) {
			graphics[i].CrossFadeAlpha(0, fadeOutDuration, false);
		}
		yield return new WaitForSeconds(fadeOutDuration);
		StartCoroutine(Fadein());
	}
}
