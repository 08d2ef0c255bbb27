/*
 * Runs a start countdown that shows 3.., 2.., 1.. and GO! one second apart, then activates the
 * player and removes itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;

public class Starting_script : MonoBehaviour
{
    public GameObject Player;
    public GameObject GOCounter;
    TextMeshProUGUI CountingText;
    bool count;
    int times = 3;
    void Start()
    {
        CountingText = GOCounter.GetComponent<TextMeshProUGUI>();
        count = true;
    }
    void Update()
    {
        if (count)
        {
            if ((times == 3) || (times == 2) || (times == 1))
            {
                CountingText.text = times + "..";
            }
            else if (times == 0)
            {
                CountingText.text = "GO!";
            }
            else
            {
                // Reached when times is -1, about four seconds in, so the player appears one
                // second after GO!.
                Player.SetActive(true);
                Destroy(gameObject);
            }
            // times drops by one per step, and count blocks the next step until CountDelay sets it
            // again a second later.
            times -= 1;
            count = false;
            StartCoroutine(CountDelay());
        }
    }
    private IEnumerator CountDelay()
    {
        yield return new WaitForSeconds(1f);
        count = true;
    }
}
