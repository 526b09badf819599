using UnityEngine;

public class HowToPlay : MonoBehaviour
{

    public GameObject rules;

    void Start()
    {
        rules.SetActive(false); //no começo desativa o gameobject rules
    }


    public void ShowRules()
    {
        // A timeScale of 0 stops all game steps, so no gold is paid while the rules are shown.
        Time.timeScale = 0f;
        rules.SetActive(true); //quando clica no botao "Play", ativa o gameobject rules
    }

    public void HideRules()
    {
        Time.timeScale = 1f;
        rules.SetActive(false);//quando clica no botao "X", desativa o gameobject rules
    }





}
