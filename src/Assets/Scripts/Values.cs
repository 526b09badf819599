using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Values : MonoBehaviour
{
    public TextMeshProUGUI P1Times, P2Times; //texto dos valores de cada jogador
    public TextMeshProUGUI Winner; //texto de vitoria
    /// <summary>
    /// Gold of each player; whoever changes it must call textUpdate to refresh the labels.
    /// </summary>
    public int P1 ,P2; 
    public GameObject playButton; //gameobject do botao Play
    public int P1Workers = 3, P2Workers = 3; //variavel global para calcular quanto deve ser incrementado no updatetime
        

    void Start()
    {
        textUpdate(); //atualiza texto valores
    }

    public void StartGame()
    {

        // The method is named by a string, so renaming timeUpdate breaks this silently. The first
        // payment is immediate, so 3 seconds pay 3 times.
        InvokeRepeating("timeUpdate", 0.0f, 1.0f); //chama a função timeUpdate a cada segundo
        playButton.SetActive(false); //desativa o botao play

    }

    public void textUpdate() 
    {
        P1Times.text = "" + P1; //atualiza valor de P1
        P2Times.text = "" + P2; //atualiza valor de P2
    }

    void timeUpdate()
    {
        P1 += P1Workers; //incrementa o valor de P1 de acordo com numero de trabalhadores
        P2 += P2Workers; //incrementa o valor de P2 de acordo com numero de trabalhadores
        P1Times.text = "" + P1; //atualiza valor de P1
        P2Times.text = "" + P2; //atualiza valor de P2
    }

}
