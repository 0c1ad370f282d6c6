/*
 * Splash delay: on Start it waits two seconds, then loads the scene named Splash, replacing the
 * current one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class change_scene_script : MonoBehaviour {
    void Start() {
        StartCoroutine(splash_coroutine());
    }
    public IEnumerator splash_coroutine(){
        yield return new WaitForSeconds(2);
        SceneManager.LoadScene("Splash");
    }

}
