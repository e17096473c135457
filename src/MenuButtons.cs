/*
 * Switches the main menu between its main, level select and settings panels behind a fade, and
 * loads scenes. Each Trigger method starts a coroutine that fires FadeIn and waits WaitUntilOut
 * seconds so the swap happens under the fade. It then shows one panel, hides the other two and
 * fires FadeOut.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuButtons : MonoBehaviour
{
    public GameObject LevelSelectOBS, MainOBS, SettingsObs;
    public Animator animator;
    /// <summary>
    /// Seconds between FadeIn and the panel swap.
    /// </summary>
    public float WaitUntilOut;

    /// <summary>
    /// Start shows only the main panel, the same state BackToMain leaves.
    /// </summary>
    void Start()
    {
        MainOBS.SetActive(true);
        LevelSelectOBS.SetActive(false);
        SettingsObs.SetActive(false);
    }
    public IEnumerator LevelSelect()
    {
        animator.SetTrigger("FadeIn");

        yield return new WaitForSeconds(WaitUntilOut);

        MainOBS.SetActive(false);
        LevelSelectOBS.SetActive(true);
        SettingsObs.SetActive(false);

        animator.SetTrigger("FadeOut");
    }
    public IEnumerator Settings()
    {
        animator.SetTrigger("FadeIn");

        yield return new WaitForSeconds(WaitUntilOut);

        MainOBS.SetActive(false);
        LevelSelectOBS.SetActive(false);
        SettingsObs.SetActive(true);

        animator.SetTrigger("FadeOut");
    }
    public IEnumerator BackToMain()
    {
        animator.SetTrigger("FadeIn");
        yield return new WaitForSeconds(WaitUntilOut);

        MainOBS.SetActive(true);
        LevelSelectOBS.SetActive(false);
        SettingsObs.SetActive(false);

        animator.SetTrigger("FadeOut");
    }

    /// <summary>
    /// Play does not wait for the fade; it loads the Outdoors scene straight after firing FadeIn.
    /// </summary>
    public void Play()
    {
        animator.SetTrigger("FadeIn");
        SceneManager.LoadScene("Outdoors");
    }

    public void TriggerBack()
    {
        StartCoroutine(BackToMain());
    }
    public void TriggerLevel()
    {
        StartCoroutine(LevelSelect());
    }
    public void TriggerSettings()
    {
        StartCoroutine(Settings());
    }
    public void Quit()
    {
        Application.Quit();
    }
    public void Menu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
