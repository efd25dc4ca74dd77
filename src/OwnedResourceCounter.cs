/*
 * Every frame, shows how many units of one resource type the crafter's storage holds, or "0" when
 * storage has no entry for that type.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnedResourceCounter : MonoBehaviour
{
    [SerializeField] public Crafter crafter;
    [SerializeField] public ResourceType type;
    private Text text;

    public void Awake()
    {
        this.text = GetComponent<Text>();
    }

    public void Update()
    {
        // Only the first storage entry with this type is read.
        Crafter.StorageElement element = this.crafter.storage.Find(e => e.type == this.type);
        if(element == null) {
            this.text.text = "0";
            return;
        }

        this.text.text = element.number.ToString();
    }
}
