using TMPro;
using UnityEngine.UI;
using UnityEngine;

public class Attacker : MonoBehaviour
{
    public int speed; //define variaveis de velocidade, força, dano
    public int power; 
    public int damage;

    TextMeshProUGUI powerT; //texto esfera
    TextMeshProUGUI winnerT; //texto vitoria quando as esferas chegam ao Base
    Transform canvas; //canvas

    private void Awake()
    {
        canvas = GameObject.Find("Attackers").GetComponent<Transform>();
        winnerT = GameObject.Find("Winner").GetComponent<TextMeshProUGUI>();
        transform.SetParent(canvas); //atribui esferas ao Canvas "Attackers"
    }

    // Start is called before the first frame update
    void Start()
    {
        powerT = gameObject.GetComponentInChildren<TextMeshProUGUI>(); //busca texto do componente
        powerT.text = "" + power; //define força da esfera no texto
        // Index 1 is the second Image found, counting this object's own, so the prefab needs at
        // least two.
        Color fcolor = gameObject.GetComponentsInChildren<Image>()[1].color; //define alfa da esfera e cor de acordo com jogador
        if (gameObject.tag == "P1")
        {
            fcolor = Color.red;
        }
        if(gameObject.tag == "P2")
        {
            fcolor = Color.blue;
        }
        // Alpha is set after the tag color, so red or blue ends up half transparent.
        fcolor.a = 0.5f;
        gameObject.GetComponentsInChildren<Image>()[1].color = fcolor;
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate deltaTime is the fixed step; speed 20 with a 0.02 step moves 0.4
        // units per step.
        transform.position += transform.up * Time.deltaTime * speed; //move esfera a cada passo de fisica de acordo com velocidade

    }

    private void OnCollisionEnter2D(Collision2D collision) //quando ocorrer colisão com uma esfera espera 1 segundo e Invoca DealDamage
    {

        Attacker collidedUnit = collision.gameObject.GetComponent<Attacker>();
        if (collidedUnit != null && collidedUnit.gameObject.tag != this.gameObject.tag)
        {
            // Both units run this, so each takes the other's power. A second enemy hit within the
            // second overwrites damage, and every pending DealDamage uses the latest value.
            damage = collidedUnit.power;


            Invoke("DealDamage", 1f);//espera 1 segundo


        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Attacker Unit = collision.gameObject.GetComponent<Attacker>();
        Mine Mina = collision.gameObject.GetComponent<Mine>();

        //se a collisão for com a base inimiga, define texto de vitoria correspondente e pausa o jogo
        if (Unit == null && collision.gameObject.tag != this.gameObject.tag && collision.gameObject.name == "Base1")
        {
            winnerT.text = "Blue Won!"; 
            // timeScale 0 freezes movement and pending Invokes until RestartGame sets it back to
            // 1.
            Time.timeScale = 0;

        }
        if (Unit == null && collision.gameObject.tag != this.gameObject.tag && collision.gameObject.name == "Base2")
        {
            winnerT.text = "Red Won!"; 
            Time.timeScale = 0;

        }


        //se a collisão for com um mina inimiga, define numero de trabalhadores como 0
        if (Mina != null && collision.gameObject.tag != this.gameObject.tag)
        {
            // Goes through the Workers setter, which removes this mine's whole count from its
            // owner's total.
            Mina.Workers = 0;
        }

    }
    private void DealDamage() //diminui a força de acordo com o dano sofrido
    {
        power -= damage;
        powerT.text = "" + power; //muda o texto para definir a nova força
        // A power of exactly 0 also destroys the sphere.
        if (power < 1)
        {
            Destroy(gameObject); //se força menor que 1, destroi esfera
        }
    }

}
