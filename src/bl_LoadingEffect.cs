/*
 * Spins the Image on the same object and fades it in while the static Loading flag is set, and
 * fades it out otherwise. ChangeText sets the text and the flag, and it may schedule Hide to clear
 * both.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class bl_LoadingEffect : MonoBehaviour
{

    [Space(5)]
    public Text StateText;

    /// <summary>
    /// Static, so one ChangeText call drives every instance.
    /// </summary>
    public static bool Loading = false;
    Image mImage;
    public float m_Speed = 500;
    // Use this for initialization
    void Awake ()
    {
        mImage = GetComponent<Image>();
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(Loading)
        {
            transform.Rotate(Vector3.forward * m_Speed * Time.deltaTime);
            Color c = mImage.color;
            if (c.a < 1)
            {
                // Closes deltaTime*2 of the remaining gap each frame: at 60 fps that is about 3%,
                // so an alpha of 0 becomes about 0.03.
                c.a = Mathf.Lerp(c.a, 1, Time.deltaTime * 2);
            }

            mImage.color = c;
        }
        else
        {
            Color c = mImage.color;
            if (c.a > 0)
            {
                c.a = Mathf.Lerp(c.a, 0, Time.deltaTime * 2);
            }

            mImage.color = c;
        }
        }

    /// <summary>
    /// If StateText is null, nothing changes, including Loading.
    /// </summary>
    public void ChangeText(string t = "",  bool loading = false, float hide = 0)
    {
        if (StateText != null)
        {
            StateText.text = t;
            Loading = loading;
            // Cancels any Hide still waiting, so only the most recent call decides when the text clears.
            StopAllCoroutines();
            if (hide > 0)
            {
                StartCoroutine(Hide(hide));
            }
        }
    }

    IEnumerator Hide(float t)
    {
        yield return new WaitForSeconds(t);
        StateText.text = string.Empty;
        Loading = false;
    }
}
