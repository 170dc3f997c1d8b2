/*
 * Clicking the attached Button passes this GameObject's name to a handler; only the name "back"
 * does anything, replacing the object tagged "VahicleSelection" with a MainMenu prefab loaded from
 * Resources.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.GetComponent<Button>().onClick.AddListener(() => OnClick(this.gameObject.name));

    }

    void Update()
    {
        
    }

    void OnClick(string name)
    {
        switch (name)
        {
            case "back":
                back();
                break;
        }

    }
    void back()
    {
        Destroy(GameObject.FindGameObjectWithTag("VahicleSelection").gameObject);
        Instantiate(Resources.Load("Menu/MainMenu"));
    }
}
