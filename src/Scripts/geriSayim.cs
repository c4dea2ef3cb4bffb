/*
 * Runs one timed round: an intro, a slowed 3-2-1-GO countdown, a 120-second timer shown as text,
 * pause and resume on the Escape key, and a finish screen with an interstitial ad. Start waits 23
 * seconds before the countdown, or geriSayimButton starts it sooner, and animasyonBitir stops it
 * from starting twice. Update runs the timer and triggers Finish once, which switches CarCamAround
 * to orbit mode. MainMenu and Retry reset the time scale before loading a scene.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class geriSayim : MonoBehaviour
{
  public TextMesh i;
    public float sure;
    public TextMesh sureYazi;
    public AudioClip ses1;
    public AudioClip ses2;
    public bool animasyonBitir;
    public GameObject animasyonCamera;
    public GameObject arabaCamera;
    public GameObject OyunButtonlar;
    public GameObject PauseButtonlar;
    public GameObject arabaSesler;
    public GameObject ustBar;
    public GameObject finalObje;
    public GameObject Son10Saniye;
    /// <summary>
    /// Makes the interstitial request happen only once, when five seconds remain.
    /// </summary>
    public bool reklamAc;
    public GameObject loading;
    /// <summary>
    /// Stays set while Escape is held, so one press toggles pause once rather than on every frame.
    /// </summary>
    public bool tusBasildi;
    public bool finish;
    
    public geriSayim() {
        this.sure = (float)120;
        this.reklamAc = true;
    }
    
    public virtual IEnumerator Finish() {
        this.finish = true;
        CarCamAround.izin = true;
        // WaitForSeconds counts scaled time, so this 0.3 s wait at a 0.1 time scale lasts about 3
        // real seconds of slow motion.
        Time.timeScale = 0.1f;
        yield return new WaitForSeconds(0.3f);
        Time.timeScale = (float)1;
        this.ustBar.SetActive(false);
        this.OyunButtonlar.SetActive(false);
        this.PauseButtonlar.SetActive(false);
        this.arabaSesler.SetActive(false);
        this.finalObje.SetActive(true);
        AdMob.displayInterstital();
        yield break;
    }
    
    public virtual IEnumerator Start() {
        CarCamAround.izin = false;
        AdMob.destroyBanner();
        Time.timeScale = (float)1;
        yield return new WaitForSeconds((float)23);
        // If geriSayimButton already started the countdown, animasyonBitir is true and the
        // countdown is not started again.
        if (!this.animasyonBitir) {
            this.StartCoroutine_Auto(this.geriSayimBaslat());
            this.animasyonBitir = true;
        }
        yield break;
    }
    
    public virtual void Update() {
        if (!this.finish)         {
            if (Input.GetKey(KeyCode.Escape))             {
                if (!this.tusBasildi)                 {
                    this.tusBasildi = true;
                    // Update runs only while this component is enabled, so this is a comparison
                    // with true: if the game buttons are showing the game pauses, otherwise it
                    // resumes.
                    if (this.OyunButtonlar.gameObject.active == this.enabled) {
                        this.Pause();
                    } else {
                        this.StartCoroutine_Auto(this.Resume());
                    }
                }
            } else         {
                if (this.tusBasildi) {
                    this.tusBasildi = false;
                }
            }
        }
        // Fires once when the timer reaches zero. Setting sure to -10 puts it below -5, so later
        // frames skip both this branch and the countdown.
        if ((!(this.sure > (float)0)) && (!(this.sure <= -5)))         {
            this.sure = -10;
            this.StartCoroutine_Auto(this.Finish());
        } else         {
            if (!(this.sure <= (float)0))             {
                if (this.animasyonBitir)                 {
                    this.sure -= Time.deltaTime;
                    // Shows the remaining time rounded to whole seconds.
                    this.sureYazi.text = this.sure.ToString("0.") + " sec".ToString();
                }
                // Shows Son10Saniye only while the timer is between 9 and 12 seconds.
                if ((!(this.sure >= (float)12)) && (!(this.sure <= (float)9))) {
                    this.Son10Saniye.gameObject.SetActive(true);
                } else {
                    this.Son10Saniye.gameObject.SetActive(false);
                }
            }
        }
        if ((!(this.sure > (float)5)) && this.reklamAc)         {
            this.reklamAc = false;
            if (!this.reklamAc)             {
                AdMob.requestInterstital("ca-app-pub-0000000000000000/0000000000", "ca-app-pub-0000000000000000/0000000000");
            }
        }
    }
    
    public virtual  void geriSayimButton() {
        this.animasyonBitir = true;
        this.StartCoroutine_Auto(this.geriSayimBaslat());
    }
    
    public virtual IEnumerator geriSayimBaslat() {
        // At a 0.1 time scale each 0.1 s wait below lasts about one real second, so the numbers
        // tick about once per second while the scene runs in slow motion.
        Time.timeScale = 0.1f;
        this.animasyonCamera.gameObject.SetActive(false);
        this.arabaCamera.gameObject.SetActive(true);
        this.i.text = string.Empty;
        yield return new WaitForSeconds(0.1f);
        this.i.text = "3";
        this.audio.PlayOneShot(this.ses2);
        yield return new WaitForSeconds(0.1f);
        this.i.text = "2";
        this.audio.PlayOneShot(this.ses2);
        yield return new WaitForSeconds(0.1f);
        this.i.text = "1";
        this.audio.PlayOneShot(this.ses2);
        yield return new WaitForSeconds(0.1f);
        this.i.text = "GO";
        this.audio.PlayOneShot(this.ses1);
        Time.timeScale = (float)1;
        yield return new WaitForSeconds((float)1);
        this.i.text = string.Empty;
        // -1 is Unity's never-sleep value, so the screen stays on during play.
        Screen.sleepTimeout = -1;
        yield break;
    }
    
    public virtual void Pause() {
        this.ustBar.SetActive(false);
        this.OyunButtonlar.SetActive(false);
        this.PauseButtonlar.SetActive(true);
        this.arabaSesler.SetActive(false);
        // A zero time scale freezes physics and scaled waits until Resume or a scene load changes
        // it.
        Time.timeScale = (float)0;
    }
    
    public virtual  IEnumerator Resume() {
        // Before the countdown has run, resuming only restores the buttons and the intro's slow
        // time scale, without a recount.
        if (this.animasyonBitir)         {
            Time.timeScale = 0.1f;
            this.arabaSesler.SetActive(true);
            this.OyunButtonlar.SetActive(true);
            this.PauseButtonlar.SetActive(false);
            this.ustBar.SetActive(true);
            this.i.text = "3";
            this.audio.PlayOneShot(this.ses2);
            yield return new WaitForSeconds(0.1f);
            this.i.text = "2";
            this.audio.PlayOneShot(this.ses2);
            yield return new WaitForSeconds(0.1f);
            this.i.text = "1";
            this.audio.PlayOneShot(this.ses2);
            yield return new WaitForSeconds(0.1f);
            this.i.text = "go";
            this.audio.PlayOneShot(this.ses2);
            Time.timeScale = (float)1;
            yield return new WaitForSeconds((float)1);
            this.i.text = string.Empty;
        } else {
            this.arabaSesler.SetActive(true);
            this.OyunButtonlar.SetActive(true);
            this.PauseButtonlar.SetActive(false);
            Time.timeScale = 0.1f;
        }
        yield break;
    }
    
    public virtual void MainMenu() {
        // Time.timeScale carries over to the next scene, so it is set back to 1 in case the game
        // is paused or slowed.
        Time.timeScale = (float)1;
        this.finalObje.SetActive(false);
        this.arabaSesler.SetActive(false);
        this.OyunButtonlar.SetActive(false);
        this.PauseButtonlar.SetActive(false);
        this.ustBar.SetActive(false);
        this.loading.SetActive(true);
        Application.LoadLevel("lobby");
    }
    
    public virtual void Retry() {
        // Clears the same objects as MainMenu but reloads the current scene.
        Time.timeScale = (float)1;
        this.finalObje.SetActive(false);
        this.arabaSesler.SetActive(false);
        this.OyunButtonlar.SetActive(false);
        this.PauseButtonlar.SetActive(false);
        this.ustBar.SetActive(false);
        this.loading.SetActive(true);
        Application.LoadLevel(Application.loadedLevel);
    }
    
    public virtual void Main() {
    }
}
