/*
 * Holds the Inspector-set pieces for naming a left and a right player character. These are each
 * side's character script, its name StringVariable, its NameCharacterSelector and its Button, plus
 * an InputField, TextMeshPro name labels and an int character limit. It also holds the active skin
 * IntVariable, the main, start and naming canvases, a tutorial object and a save button
 * RectTransform.
 */
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class CharacterNamer : MonoBehaviour
{
    [SerializeField] private PlayerCharacterScript leftPScript;
    [SerializeField] private PlayerCharacterScript rightPScript;

    [SerializeField] private StringVariable leftPName;
    [SerializeField] private StringVariable rightPName;
    [SerializeField] private InputField inputField;

    [SerializeField] private TextMeshProUGUI[] nameTextUIs;
    [SerializeField] private int characterLimit;
   
    [SerializeField] private NameCharacterSelector leftP;
    [SerializeField] private NameCharacterSelector rightP;

    [SerializeField] private Button leftButton;
    [SerializeField] private Button rightButton;

    [SerializeField] private IntVariable activeSkin;

    [SerializeField] private GameObject mainCanvas;
    [SerializeField] GameObject startCanvas;
    [SerializeField] GameObject nameCanvas;

    /// <summary>
    /// This private bool has no initializer, so it starts false on every new instance.
    /// </summary>
    private bool isNamingEnabled;
    private int state; // 0 -> left, 1 -> right

    [SerializeField] private GameObject tutorial;
    [SerializeField] private RectTransform saveButton;

    private void Start()
    {
    }

    public void SelectRight()
    {
    }

    public void SelectLeft()
    {
    }

    public void EnableNaming(bool val)
    {
       
    }

    private void EnableInputField(bool val)
    {
       
    }

    private void OnFieldValueChanged()
    {
    }

    private void OnInputSubmitted()
    {
   
    }

    public bool CheckNameChange()
    {
        // Every call returns true, so no caller can get false from this check.
        return true;
    }

    // activates save button
    private void ShowSaveButton()
    {

    }

    // deactivates save button
    private void HideSaveButton()
    {

    }

    // saves names to RW
    public void OnNamesSavedRW()
    {
    }

    private void InitializeCharacters()
    {

    }

    private void SetCharactersActive(bool active)
    {
        
    }

    public void OpenNaming()
    {
      
    }

    public void CloseNaming()
    {
        
    }

    void EnableSelectAreas()
    {
        
    }

    void DisableSelectAreas()
    {
        
    }
}
