/*
 * Saves and loads the list of games as XML in a SaveGames folder under the persistent data path.
 * Save appends the current game to the in-memory list and rewrites the file with the whole list,
 * so that list needs to hold earlier games before saving. Load replaces the list only when the
 * file exists, otherwise it just logs.
 */
using System.IO;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

public static class GameData
{
    //saves and loads games  
    public static List<Game> savedGame = new List<Game>();
    
    public static void Save() //saves game
    {
        string saveFolder = Path.Combine(Application.persistentDataPath, "SaveGames");
        if(!Directory.Exists(saveFolder)) //check folder exist
        {
            Directory.CreateDirectory(saveFolder);
        }
        savedGame.Add(Game.currentgame);  //add game to savegames
        XmlSerializer serializer = new XmlSerializer(typeof(List<Game>));
        // File.Create truncates any existing file, so each save writes the complete list from
        // scratch.
        FileStream file = File.Create(Path.Combine(saveFolder, "savedGame.space")); //save
        serializer.Serialize(file, savedGame);
        file.Close();
    }

    public static void Load() //loads game
    {
        string saveFile = Path.Combine(Path.Combine(Application.persistentDataPath, "SaveGames"), "savedGame.space");
        if(File.Exists(saveFile)) //check file exist
        {
            XmlSerializer serializer = new XmlSerializer(typeof(List<Game>));
            XmlReaderSettings settings = new XmlReaderSettings();
            // DTD processing is prohibited and no resolver is set, so the reader resolves no
            // external entities.
            settings.DtdProcessing = DtdProcessing.Prohibit;
            settings.XmlResolver = null;
            using FileStream file = File.Open(saveFile, FileMode.Open); //load
            using XmlReader reader = XmlReader.Create(file, settings);
            savedGame = (List<Game>)serializer.Deserialize(reader);  //assign to lit of games
        }
        else
        {
            Debug.Log(string.Format("File does not exist >> " + Application.persistentDataPath, "SaveGames/savedGames.space"));
        }
    }
}
