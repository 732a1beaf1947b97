/*
 * Builds a file-browser entry for a level file. Non-.bytes files and files that fail to parse get
 * a name-only label. Parsed levels get a small preview texture of their first board, drawn at 3×3
 * pixels per tile, with a label showing the level ID and objectives.
 */
using UnityEngine;
using System.Linq;
using System;
using System.IO;
using EvtaTix.Match.Core;
using Assets.Scripts.LevelLoadingProcess;

public class LevelPreviewer
{

    /// <summary>
    /// Solid colour blocks for one tile, shared by every call and filled on first use.
    /// </summary>
    static Color[] white = null;
    static Color[] black = null;
    static Color[] vase = null;
    static Color[] conveyor = null;
    static Color[] grass = null;

    public static FileInformation InfoLevel(FileInfo info)
    {

        if(!info.Name.Contains(".bytes"))
        {
            return new FileInformation(info, new GUIContent(info.Name));
        }

        try
        {
            string fileData;
            using (StreamReader reader = new StreamReader(info.FullName))
            {
                fileData = reader.ReadToEnd();
            }
            // Only the first variation and its first board are previewed. An empty list throws
            // here and falls through to the name-only result.
            SingleLevelProfile levelInfo = LevelDataParser.ParseLevelString(fileData).AllLevelVariations[0];
            BoardProfile boardInfo = levelInfo.LevelBoards[0];
            int pixelWidthPerTile = 3;
            int pixelHeightPerTile = 3;

            // All five arrays are filled together, so checking white alone is enough.
            if (white == null)
            {
                white = Enumerable.Repeat(Color.white, pixelWidthPerTile * pixelHeightPerTile).ToArray();
                black = Enumerable.Repeat(Color.black, pixelWidthPerTile * pixelHeightPerTile).ToArray();
                vase = Enumerable.Repeat(new Color(1f, 0.875f, 0.75f), pixelWidthPerTile * pixelHeightPerTile).ToArray();
                conveyor = Enumerable.Repeat(new Color(.75f, .75f, 1f), pixelWidthPerTile * pixelHeightPerTile).ToArray();
                grass = Enumerable.Repeat(new Color(.75f, 1f, .75f), pixelWidthPerTile * pixelHeightPerTile).ToArray();
            }

            // For example, 9 columns by 8 rows gives a texture of 27×24 pixels.
            Texture2D texture = new Texture2D(boardInfo.ColumnCount * pixelWidthPerTile, boardInfo.RowCount * pixelHeightPerTile);

            for (int row = 0; row < boardInfo.RowCount; row++)
            {
                for (int column = 0; column < boardInfo.ColumnCount; column++)
                {
                    Color[] color = black;
                    // Missing or invisible slots stay black. Visible slots are white unless a
                    // multi-layered blocker sits on them, in which case movable blockers use the
                    // vase colour and fixed ones use grass.
                    if (boardInfo.Slots[row, column] != null && !boardInfo.Slots[row, column].Invisible)
                    {
                        if(boardInfo.BoardPieces[row, column] != null &&
                            boardInfo.BoardPieces[row, column].Type == BoardPieceType.MultiLayeredBlocker)
                        {
                            color = boardInfo.BoardPieces[row, column].IsMovable ? vase : grass;
                        }
                        else
                        {
                            color = white;
                        }
                    }
                    // Row indexes map to the texture's y axis, which starts at the bottom in
                    // Unity, so row 0 is drawn as the bottom strip.
                    texture.SetPixels(column * pixelWidthPerTile, row * pixelHeightPerTile, pixelWidthPerTile, pixelHeightPerTile, color);
                }
            }

            // Conveyor nodes are painted after the tiles, so they overwrite whatever colour those
            // tiles received.
            foreach (ConveyorInfo conveyorBelt in boardInfo.ConveyorBelts)
            {
                foreach (ConveyorNode conveyorNode in conveyorBelt.LinkedNodes)
                {
                    texture.SetPixels(
                        conveyorNode.Position.column * pixelWidthPerTile,
                        conveyorNode.Position.row * pixelHeightPerTile,
                        pixelWidthPerTile,
                        pixelHeightPerTile,
                        conveyor);
                }
            }

            // Apply uploads the pixels set above, so the texture shows them.
            texture.Apply();

            return new FileInformation(info, new GUIContent(string.Format("{0}\nID {1}, {2}", 
                info.Name,
                levelInfo.LevelID,
                boardInfo.BoardObjectives.ToString()), texture));
        }
        catch (Exception) 
        {
            return new FileInformation(info, new GUIContent(info.Name));
        }

    }
}
