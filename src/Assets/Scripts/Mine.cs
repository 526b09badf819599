using UnityEngine;
using TMPro;

public class Mine : MonoBehaviour
{
    Values values;
    private void Awake()
    {
        // The setter below needs a Values object in the scene.
        values = FindObjectOfType<Values>();
        GetComponentInChildren<TextMeshProUGUI>().text = "" + workers; //muda o texto para o numero de trabalhadores atual
    }

    /// <summary>
    /// The starting 1 is only shown as text; the Values totals change only through the setter.
    /// </summary>
    int workers = 1;

    public int Workers //definindo Workers com encapsulação
    {
        get
        {
            return workers; //retorna workers
        }
        set
        {
            // Setting 0 subtracts the whole count, but any nonzero value adds just 1. With 4
            // workers, setting 0 drops P1Workers by 4, while Workers++ from 3 to 4 adds 1.
            if (value == 0) //se o valor for 0 e a tag for a do jogador a variavel workersWorking (que é a somatoria dos trabalhadores de todas as minas) é decrementada o valor correspondente
            {
                if (this.gameObject.tag == "P1")
                {
                    values.P1Workers -= workers;
                }

                if (this.gameObject.tag == "P2")
                {
                    values.P2Workers -= workers;
                }
            }
            
            workers = value; //valor da variavel vira o valor que foi passado 
            GetComponentInChildren<TextMeshProUGUI>().text = "" + value; //e o texto dela atualiza tambem

            if (workers != 0)  //se tiver trabalhadores, incrementa a variavel respectiva da Values (a somatoria de todas as minas)
            {
                if (this.gameObject.tag == "P1")
                {
                    values.P1Workers++;
                }

                if (this.gameObject.tag == "P2")
                {
                    values.P2Workers++;
                }
            }
        }
    }







}
