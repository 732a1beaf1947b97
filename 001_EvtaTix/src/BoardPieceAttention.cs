using UnityEngine;
using EvtaTix.Match.Core;

/// <summary>
/// Points to a certain board piece with animating attention graphics..
/// </summary>
public class BoardPieceAttention : SequenceItemPopupUI
{
    //For locating the specified board piece
    [SerializeField]
    private BoardCoordinates _boardPieceCoordinate;
    //The attention graphic prefab
    [SerializeField]
    private string _attentionPrefabName;
    //The dialog prefab offset
    [SerializeField]
    private Vector3 _dialogOffset;

    private BoardAttentionPopupController _messageController;
    private GameObject _dialogParent;

    //If we want to adjust the positioning in the Unity Inspector
    [System.Serializable]
    private struct BoardCoordinates
    {
        public int row;
        public int column;
        public Vector3 offset;
        public Vector3 rotation;
    }

    protected override void SetupPopupUI(GameObject popupRoot = null)
    {
        // A fresh empty object holds the dialog so that it can be placed freely and destroyed in
        // Cleanup.
        _dialogParent = new GameObject();
        //we add it as a child to the board, so it'll scale up and down similarly to the board
        var boardhud = SingletonGameObject<BoardManager>.Instance.BoardHUD;
        boardhud.AddBoardHUDChild(_dialogParent);
        //... and make that new object an actual dialog box (nearly identical to informational dialog boxes)
        _messageController = SingletonGameObject<UIManager>.Instance.OpenPopup<BoardAttentionPopupController>(_dialogParent);
        //we find the specified board piece     

        var boardPiece = SingletonGameObject<BoardManager>.Instance.CurrentBoard.GetPiece(_boardPieceCoordinate.row, _boardPieceCoordinate.column);
        Vector3 adjustedPosition = new Vector3();
        //we copy the attention prefab
        var attentionGraphic = SingletonGameObject<UIManager>.Instance.GetPrefab(_attentionPrefabName);
       // ... and instantiate it as a child of the boardHUD
        var attentionInstance = InstanceGameObject(attentionGraphic, null);
        boardhud.AddBoardHUDChild(attentionInstance);

        //here we add any rotation and such, for any positioning fine-tuning
        attentionInstance.transform.eulerAngles += _boardPieceCoordinate.rotation;

        //here we merely set the exact location where we want the attention prefab.
        //(locked to the Z position of the parent board)
        adjustedPosition.x = boardPiece.transform.position.x;
        adjustedPosition.y = boardPiece.transform.position.y;
        // Only x and y follow the piece; z keeps the instance's own depth. With a piece at (2, 3)
        // and z 5, the result is (2, 3, 5) plus the offset.
        adjustedPosition.z = attentionInstance.transform.position.z;
        attentionInstance.transform.position = adjustedPosition + _boardPieceCoordinate.offset;

        //here we set the exact location of that prefab to the board piece's location, with any relevant adjustment you may want to set in the inspector
        adjustedPosition.x = boardPiece.transform.position.x;
        adjustedPosition.y = boardPiece.transform.position.y;
        adjustedPosition.z = _dialogParent.transform.position.z;

        _dialogParent.transform.position = adjustedPosition + _dialogOffset;
        // We also apply the on screen offset of the message controller.
        _dialogParent.transform.position += _messageController.GetOnScreenOffset();
        //and lastly, we enable everything.
        EnableUI(_messageController);
        // The item completes at once; the graphic stays up until RemovePopupUI.
        StopSequenceItem();
    }

    protected override void RemovePopupUI()
    {
        if (_messageController != null)
        {
            // The dialog parent is destroyed only after the close animation, through the callback.
            _messageController.CloseAttentionPopup(Cleanup);
        }
        else
        {
            Cleanup();
        }
        // DisableUI runs straight away while the popup may still be closing.
        DisableUI(_messageController);
    }

    protected override void SetupController()
    {
        _messageController.Setup(LocalizedTerm);
    }

    /// <summary>
    /// Helper for removing UI element from matchscene.
    /// </summary>
    void Cleanup()
    {
        if (_dialogParent != null)
        {
            Destroy(_dialogParent);
        }
    }
}
