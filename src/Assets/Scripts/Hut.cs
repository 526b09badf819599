using UnityEngine;

public class Hut : MonoBehaviour
{
    Values values;
    public GameObject miner; //prefab hut objeto miner



    void Start()
    {
        values = FindObjectOfType<Values>();
    }

    private void Spawn(GameObject where)
    {
        // Unlike Barracks, this gives the miner no power from the lane's Upgrade.
        GameObject tmpMiner = Instantiate(miner, where.transform.position, where.GetComponent<RectTransform>().rotation); //cria gameobject a partir do prefab
        tmpMiner.tag = this.gameObject.tag; //define tag como a mesma do Hut

    }


    /// <summary>
    /// This costs 50 gold. With less gold, or a tag other than P1 or P2, nothing happens.
    /// </summary>
    public void Check(GameObject lane) //checa se pode comprar uma miner
    {
        if (this.gameObject.tag == "P1" && values.P1 >= 50) //se for o P1 e valores maiores que 50 gasta 50 valores e Spawna o miner no Lane correspondente
        {
            values.P1 -= 50;
            values.textUpdate(); //atualiza texto valor
            Spawn(lane); //chama funçao Spawn
        }
        if (this.gameObject.tag == "P2" && values.P2 >= 50) //se for o P2 e valores maiores que 50 gasta 50 valores e Spawna o miner no Lane correspondente
        {
            values.P2 -= 50;
            values.textUpdate(); //atualiza texto valor
            Spawn(lane); //chama funçao Spawn
        }
    }

}
