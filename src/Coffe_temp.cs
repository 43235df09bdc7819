/*
 * Lowers a temperature value every frame and, on Space, logs whether it is too cold, too hot or
 * drinkable.
 */
using UnityEngine;

public class Coffe_temp : MonoBehaviour {

    public double Coffe_temper = 100;
    public double above = 40;
    public double below = 80;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            checkTemp();
        }
        // The drop is per frame, not per second, so the rate depends on frame rate; from 100 it
        // reaches 80 after 2000 frames.
        Coffe_temper -= 0.01;
    }
	
    private void checkTemp()
    {
        // Here above is the lower bound and below the upper one; a value equal to either bound
        // counts as drinkable.
        if (Coffe_temper < above)
        {
            Debug.Log("Coffe is too cold");
        }
        else
            if (Coffe_temper > below)
        {
            Debug.Log("Coffe is too hot");
        }
        else
        {
            Debug.Log("You can drink");
        }
    }
}
