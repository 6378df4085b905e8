using UnityEngine;

[System.Serializable]
public class LoadingDots : MonoBehaviour
{
    public UILabel label;
    
    public int numberOfDots;
    
    public virtual void Start()
    {
        numberOfDots = 0;
    }

    public virtual void OnEnable()
    {
        // The label is fetched again on each enable, so this component has to sit on the same
        // object as the UILabel.
        label = (UILabel)(gameObject.GetComponent(typeof(UILabel)));
        // Starts 0.3 s after each enable and repeats every 0.3 s. The string name has to match
        // the method name exactly.
        InvokeRepeating("doDotChanges", .3f, .3f);
    }
    
    public virtual void doDotChanges()
    {
        numberOfDots++;
        // The count goes 1, 2, 3, 0 and repeats, one full cycle every 1.2 s.
        if (numberOfDots > 3)
            numberOfDots = 0;
        label.text = string.Empty;
        for (int i = 0; i < numberOfDots; i++)
            label.text = label.text+" . ";
    }
    
    public virtual void Update()
    {
        Debug.Log(numberOfDots+"Called");
    }
    
    public virtual void OnDisable()
    {
        // Stops the repeat on disable; OnEnable starts it again.
        CancelInvoke();
    }
}
