using UnityEngine.UI;
using UnityEngine;


public class Miner : MonoBehaviour
{
    public int speed = 20;
    public int power;
    public int damage;

    Transform canvas;


    private void Awake()
    {
        canvas = GameObject.Find("Miners").GetComponent<Transform>();
        transform.SetParent(canvas); //coloca miner no Miners canvas
    }

    private void Start()
    {
        Color fcolor = gameObject.GetComponentsInChildren<Image>()[1].color; //muda o alfa e cor de acordo com o jogador
        if (gameObject.tag == "P1")
        {
            fcolor = Color.red;
        }
        if(gameObject.tag == "P2")
        {
            fcolor = Color.blue;
        }
        fcolor.a = 0.5f;
        gameObject.GetComponentsInChildren<Image>()[1].color = fcolor;
    }

    void FixedUpdate()
    {
        transform.position += transform.up * Time.deltaTime * speed; //move a cada passo de fisica de acordo com sua velocidade



    }

    private void OnCollisionEnter2D(Collision2D collision) //se existir colisão com esfera inimiga, sofre dano apos 1 segundo e chama funçao DealDamage
    {

        // Only Attackers hurt miners; miner-to-miner contact is ignored.
        Attacker collidedUnit = collision.gameObject.GetComponent<Attacker>();
        if (collidedUnit != null && collidedUnit.gameObject.tag != this.gameObject.tag)
        {
            damage = collidedUnit.power;

            Invoke("DealDamage", 1f);//espera 1 segundo


        }

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {


        //se colidir com mina da mesma tag explode e incrementa trabalhador na mina
        if (collision.gameObject.tag == this.gameObject.tag && (collision.name == "Mine1" || collision.name == "Mine2" || collision.name == "Mine3"))
        {
            // The setter adds 1 to the owner's total in Values.
            collision.GetComponent<Mine>().Workers++;
            // Pending DealDamage calls do not run once the miner is destroyed.
            Destroy(this.gameObject);
            
        }


    }

    private void DealDamage() //diminui a força de acordo com o dano sofrido
    {
        power -= damage;
        // Unlike Attacker, power 0 survives: power 5 hit by power 5 stays alive at 0.
        if(power < 0)
        {
            Destroy(gameObject); //se força menor que 0, destroi o miner
        }
    }

}
