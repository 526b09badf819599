using UnityEngine;
using UnityEngine.UI;

public class BuildingToggler : MonoBehaviour
{
    public Toggle barracks, hut;





    void Start()
    { 
        // These listeners keep the two toggles exclusive; both can still be off.
        barracks.onValueChanged.AddListener(delegate {
            barSel(); //se a opçao de seleçao mudar, chama funçao barSel
        });

        hut.onValueChanged.AddListener(delegate {
            hutSel(); //se a opçao de seleçao mudar, chama funçao hutSel
        });

        
    }

    void colorChange() //altera cor do botao para verde caso esteja com icone de seleçao
    {

        if (barracks.isOn)
        {
            barracks.gameObject.GetComponent<Image>().color = Color.green;
        }
        else
        {
            barracks.gameObject.GetComponent<Image>().color = Color.white;
        }

        if (hut.isOn)
        {
            hut.gameObject.GetComponent<Image>().color = Color.green;
        }
        else
        {
            hut.gameObject.GetComponent<Image>().color = Color.white;
        }
    }

    void barSel() //se o barracks for selecionado, deseleciona o hut
    {
        if (barracks.isOn)
        {
            // Changing hut.isOn fires its onValueChanged, so hutSel runs and recolors before the
            // colorChange below.
            hut.isOn = false;
        }

        colorChange();

    }

    void hutSel() //se o hut for selecionado, deseleciona o barracks
    {
        if (hut.isOn)
        {
            barracks.isOn = false;
        }

        colorChange();

    }
}
