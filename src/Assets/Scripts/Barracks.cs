using UnityEngine;

public class Barracks : MonoBehaviour
{
    Values values;
    public GameObject warrior; //prefab warrior

    void Start()
    {
        values = FindObjectOfType<Values>();
    }

    private void Spawn(GameObject where)
    {

        GameObject tmpWarrior = Instantiate(warrior, where.transform.position, where.GetComponent<RectTransform>().rotation); //cria gameobject a partir do prefab
        // Power is the lane's Upgrade level, so raising lvl before the click gives stronger
        // warriors.
        tmpWarrior.GetComponent<Attacker>().power = where.GetComponentInChildren<Upgrade>().lvl; //define poder da esfera
        tmpWarrior.tag = this.gameObject.tag; //define tag como a mesma do Barracks

    }

    /// <summary>
    /// This costs 10 gold. With less gold, or a tag other than P1 or P2, nothing is spent or
    /// spawned.
    /// </summary>
    public void Check(GameObject lane) //checa se pode comprar uma nova esfera
    {
        if (this.gameObject.tag == "P1" && values.P1 >= 10) //se for o P1 e valores maiores que 10 gasta 10 valores e Spawna a esfera no Lane correspondente
        {
            values.P1 -= 10;
            values.textUpdate(); //atualiza texto valor
            Spawn(lane); //chama funçao Spawn
        }
        if (this.gameObject.tag == "P2" && values.P2 >= 10)//se for o P2 e valores maiores que 10 gasta 10 valores e Spawna a esfera no Lane correspondente
        {
            values.P2 -= 10;
            values.textUpdate(); //atualiza texto valor
            Spawn(lane); //chama funçao Spawn
        }
    }


}
