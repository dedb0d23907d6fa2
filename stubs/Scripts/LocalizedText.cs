// Stand-in for SmartLocalization's LocalizedText. The project holds no language file, so a key's text is the key.
using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
    public class LocalizedText : MonoBehaviour
    {
        public void SetKey(string key, bool updateNow)
        {
            GetComponent<Text>().text = key;
        }
    }
}
