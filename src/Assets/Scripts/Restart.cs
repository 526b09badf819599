using UnityEngine;
using UnityEngine.SceneManagement;

public class Restart : MonoBehaviour
{
    public void RestartGame()
    {
        // timeScale carries over to the new scene, so it is reset before loading.
        Time.timeScale = 1f;
        SceneManager.LoadScene(0); //quando clica no botao restart, despausa o jogo e carrega a primeira cena
    }

    




}
