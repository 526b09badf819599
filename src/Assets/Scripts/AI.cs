using UnityEngine;
using UnityEngine.UI;

public class AI : MonoBehaviour
{
    public Lane lane1, lane2,lane3;
    public Toggle barracks;

    void Start() //assegura que barracks seja true e chama repetidamente a funçao PickLane
    {
        barracks.isOn = true;

        // Invoke timers use scaled time, so picks stop while timeScale is 0.
        InvokeRepeating("PickLane", 0.0f, 1.0f);
    }

    void PickLane()
    {
        // Integer Random.Range excludes the upper bound, so this yields 1, 2 or 3, one per lane.
        int randomInt = Random.Range(1, 4);  //sorteia um lane e chama a funcao fakeClick nesse lane
        if (randomInt == 1)
        {
            lane1.FakeClick();
        }

        if (randomInt == 2)
        {
            lane2.FakeClick();
        }

        if (randomInt == 3)
        {
            lane3.FakeClick();
        }
    }

}
