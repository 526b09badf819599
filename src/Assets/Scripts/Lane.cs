using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;


public class Lane : MonoBehaviour  , IPointerClickHandler
{

    public Toggle barracks, hut;

    public void OnPointerClick(PointerEventData eventData) //só entra nessa funçao se o objeto receber um click
    {
        if (barracks.isOn) //se o barracks estiver selecionado, chama funçao Check
        {
            // Barracks and Hut must be on the toggles' own GameObjects, or GetComponent returns
            // null.
            barracks.gameObject.GetComponent<Barracks>().Check(this.gameObject);
        }

        if (hut.isOn) //se o hut estiver selecionado, chama funçao Check
        {
            hut.gameObject.GetComponent<Hut>().Check(this.gameObject);
        }
    }

    /// <summary>
    /// Keep in step with OnPointerClick; AI calls this with no pointer event.
    /// </summary>
    public void FakeClick() //void identica funçao OnPointClick, usado para quando o click estiver sendo simulado (como no AI)
    {
        if (barracks.isOn)
        {
            barracks.gameObject.GetComponent<Barracks>().Check(this.gameObject);
        }

        if (hut.isOn)
        {
            hut.gameObject.GetComponent<Hut>().Check(this.gameObject);
        }
    }

    
}
