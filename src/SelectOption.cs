/*
 * A dialogue choice that changes its Character's feeling by the chosen amount and passes its reply
 * to DialogueManager.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SelectOption : MonoBehaviour
{
    public TextMeshProUGUI optionText;
    public Character character;
    public string reply;
    public Sprite chaImage;
    public FriendshipChange friendshipChange;


    public void OptionSelected()
    {
        // Up adds 10, GreatUp adds 20, Down subtracts 5 and GreatDown subtracts 10: a feeling of
        // 30 with GreatUp becomes 50.
        switch (friendshipChange)
        {
            case FriendshipChange.Up:
                character.feeling += 10;
                break;
            case FriendshipChange.GreatUp:
                character.feeling += 20;
                break;
            case FriendshipChange.Down:
                character.feeling -= 5;
                break;
            case FriendshipChange.GreatDown:
                character.feeling -= 10;
                break;
            case FriendshipChange.NoChange:
                break;
        }
        DialogueManager.instance.OptionReply(reply,chaImage,friendshipChange); 
    }
}
