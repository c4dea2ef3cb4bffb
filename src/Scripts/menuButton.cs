/*
 * Drives the main menu. Level buttons record which scene to load and open that level's panel, back
 * closes all panels, and a click on an object tagged Start loads the chosen scene. On each start
 * it advances a launch counter in PlayerPrefs that opens an external store page on some launches,
 * then shows the saved scores for the three levels.
 */
using UnityEngine;
using System;

[Serializable]
public class menuButton : MonoBehaviour
{
    public GameObject anaButtonlar;
    public GameObject ustButtonlar;
    /// <summary>
    /// level1 to level3 and back index this array from 0 to 2, so it needs at least three panels.
    /// </summary>
    public GameObject[] levelMenu;
    public RaycastHit hit;
    public GameObject loading;
    /// <summary>
    /// level1 to level3 set this scene name, and the Start click in Update loads it.
    /// </summary>
    public string sahne;
    public TextMesh HS1;
    public TextMesh BD1;
    public TextMesh HS2;
    public TextMesh BD2;
    public TextMesh HS3;
    public TextMesh BD3;
    
    public menuButton() {
    }
    
    public virtual void like() {
        Application.OpenURL("https://www.facebook.com/pages/Drift-X/100000000000000");
    }
    
    public virtual void rate() {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.DriftX.BelsarexGames");
    }
    
    public virtual void more() {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Belsarex+games");
    }
    
    public virtual void back() {
        this.levelMenu[0].SetActive(false);
        this.levelMenu[1].SetActive(false);
        this.levelMenu[2].SetActive(false);
        this.ustButtonlar.SetActive(true);
        this.anaButtonlar.SetActive(true);
    }
    
    public virtual void quit() {
        Application.Quit();
    }
    
    public virtual void level1() {
        this.sahne = "sahne1";
        this.anaButtonlar.SetActive(false);
        this.levelMenu[0].SetActive(true);
    }
    
    public virtual void level2() {
        this.sahne = "sahne2";
        this.anaButtonlar.SetActive(false);
        this.levelMenu[1].SetActive(true);
    }
    
    public virtual void level3() {
        this.sahne = "sahne3";
        this.anaButtonlar.SetActive(false);
        this.levelMenu[2].SetActive(true);
    }
    
    public virtual void Start() {
        // The reklam counter opens the page when it reads 0 or 3 and otherwise climbs until it
        // reaches 5. Launches 1 and 4 open the page, and after the fifth launch the counter stays
        // at 5.
        if ((PlayerPrefs.GetInt("reklam") == 0) || (PlayerPrefs.GetInt("reklam") == 3))         {
            PlayerPrefs.SetInt("reklam", (PlayerPrefs.GetInt("reklam") + 1));
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.DriftXArena.BelsarexGames");
        } else {
            if (PlayerPrefs.GetInt("reklam") < 5) {
                PlayerPrefs.SetInt("reklam", (PlayerPrefs.GetInt("reklam") + 1));
            }
        }
        // GetFloat returns 0 for keys that were never saved, so levels that have not been played
        // show 0.
        this.HS1.text = PlayerPrefs.GetFloat("hs1").ToString();
        this.BD1.text = PlayerPrefs.GetFloat("bd1").ToString();
        this.HS2.text = PlayerPrefs.GetFloat("hs2").ToString();
        this.BD2.text = PlayerPrefs.GetFloat("bd2").ToString();
        this.HS3.text = PlayerPrefs.GetFloat("hs3").ToString();
        this.BD3.text = PlayerPrefs.GetFloat("bd3").ToString();
    }
    
    public virtual void Update() {
        if (Input.GetButtonDown("Fire1")) {
            Ray ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
            // The ray runs from the main camera through the pointer position, so only objects with
            // colliders can be clicked.
            if (Physics.Raycast(ray1, out this.hit)) {
                if (this.hit.collider.gameObject.tag == "Start") {
                    Application.LoadLevel(this.sahne);
                    this.loading.SetActive(true);
                    this.levelMenu[0].SetActive(false);
                    this.levelMenu[1].SetActive(false);
                    this.levelMenu[2].SetActive(false);
                    this.ustButtonlar.SetActive(false);
                }
            }
        }
    }
    
    public virtual void Main() {
    }
}
