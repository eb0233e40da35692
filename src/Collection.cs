/*
 * Switches each mineral's entry from its uncollected object to its collected object once
 * Collecting has set that mineral's static flag. Update polls all ten flags every frame.
 * Collecting never sets these flags back to false, so the swap is one-way and is simply reapplied
 * on every frame. When a flag is false nothing is touched, so the scene's own setup decides what
 * shows before collection.
 */
using UnityEngine;

public class Collection : MonoBehaviour
{
    //Declare active UI notification game objects
    public GameObject ironActiveUI;
    public GameObject nickelActiveUI;
    public GameObject cobaltActiveUI;
    public GameObject goldActiveUI;
    public GameObject platinumActiveUI;
    public GameObject iridiumActiveUI;
    public GameObject palladiumActiveUI;
    public GameObject osmiumActiveUI;
    public GameObject rutheniumActiveUI;
    public GameObject manganeseActiveUI;

    //Declare unactive UI notification game objects
    public GameObject ironUnctiveUI;
    public GameObject nickelUnctiveUI;
    public GameObject cobaltUnctiveUI;
    public GameObject goldUnctiveUI;
    public GameObject platinumUnctiveUI;
    public GameObject iridiumUnctiveUI;
    public GameObject palladiumUnctiveUI;
    public GameObject osmiumUnctiveUI;
    public GameObject rutheniumUnctiveUI;
    public GameObject manganeseUnctiveUI;

    /// <summary>
    /// None of the twenty fields has a Find fallback. Each must be assigned in the Inspector, or
    /// the SetActive call fails as soon as its flag turns true.
    /// </summary>
    void Update()
    {
        //When collect the mineral, change the relevant mineral UI and hide unactive UI of the mineral
        if (Collecting.iron)
        {
            // Both calls repeat every frame while the flag stays true. Setting an object to the
            // state it already has changes nothing.
            ironActiveUI.SetActive(true);
            ironUnctiveUI.SetActive(false);
        }

        if (Collecting.nickel)
        {
            nickelActiveUI.SetActive(true);
            nickelUnctiveUI.SetActive(false);
        }

        if (Collecting.cobalt)
        {
            cobaltActiveUI.SetActive(true);
            cobaltUnctiveUI.SetActive(false);
        }

        if (Collecting.gold)
        {
            goldActiveUI.SetActive(true);
            goldUnctiveUI.SetActive(false);
        }

        if (Collecting.platinum)
        {
            platinumActiveUI.SetActive(true);
            platinumUnctiveUI.SetActive(false);
        }

        if (Collecting.iridium)
        {
            iridiumActiveUI.SetActive(true);
            iridiumUnctiveUI.SetActive(false);
        }

        if (Collecting.palladium)
        {
            palladiumActiveUI.SetActive(true);
            palladiumUnctiveUI.SetActive(false);
        }

        if (Collecting.osmium)
        {
            osmiumActiveUI.SetActive(true);
            osmiumUnctiveUI.SetActive(false);
        }

        if (Collecting.ruthenium)
        {
            rutheniumActiveUI.SetActive(true);
            rutheniumUnctiveUI.SetActive(false);
        }

        if (Collecting.manganese)
        {
            manganeseActiveUI.SetActive(true);
            manganeseUnctiveUI.SetActive(false);
        }

    }
}
