/*
 * Keeps character models in an untyped ArrayList and finds them by Id with a linear scan. Deletion
 * sets a model's Deletion flag before dropping it from the list. The movement calls adjust a
 * model's trail path and mark it Updated, and CharacterModelUpdate passes the same time to every
 * model.
 */
using System;
using System.Collections;
using Solleren.Characters;
using Oblefen.GameData;
using UnityEngine;

/// <summary>
/// キャラクタモデルを配列(リスト)で保存するためのクラス
/// </summary>
public class CharacterList : ArrayList
{
    public void UpdateAllOtherPlayers()
    {
    }
    
    /// <summary>
    /// キャラモデルの削除を設定
    /// </summary>
    public void DeleteAllObject()
    {
        // Enumeration casts each entry to CharacterModel, so an entry of any other type throws
        // InvalidCastException.
        foreach (CharacterModel character in this)
        {
            character.Deletion = true;
        }
        Clear();
    }

    /// <summary>
    /// idを持つキャラ モデルを1つ削除
    /// </summary>
    /// <param name="id"></param>
    public void DeleteObject(uint id)
    {
        var model = FindById(id);
        if (model != null)
        {
            // Flags the model for deletion before removing the entry from the list, like
            // DeleteAllObject.
            model.Deletion = true;
            Remove(model);
        }
    }

    /// <summary>
    /// idでキャラモデルを検索
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public CharacterModel FindById(uint id)
    {
        foreach (CharacterModel character in this)
        {
            // Returns the first match, so with duplicate ids the later models can't be found or
            // deleted by id.
            if (character.Id == id) { return character; }
        }

        return null;
    }

    /// <summary>
    /// タイトルで使われる
    /// </summary>
    /// <param name="id"></param>
    /// <param name="position"></param>
    /// <param name="rotation"></param>
    /// <param name="time"></param>
    public void MovementExecution(uint id,Vector3 position,Vector3 rotation,float time)
    {
        var model = FindById(id);
        if (model == null)
        {
            const string message = "MovementExecution:character id not found";
            throw new ArgumentException(message);
        }

        // Position and Rotation are not assigned here, unlike ForceMove; the model gets a trail
        // toward position over time and its Time restarts at 0.
        model.TrailPath.SetTrailPath(position, time);
        model.Time = 0.0f;
        model.Updated = true;
    }

    public void ForceMove(uint id, Vector3 position, Vector3 rotation, float time)
    {
        var model = FindById(id);
        if (model == null)
        {
            const string message = "MovementExecution:character id not found";
            throw new ArgumentException(message);
        }

        // Jumps straight to the new pose and resets the trail there; the model's Time is left
        // unchanged.
        model.Position = position;
        model.Rotation = rotation;
        model.TrailPath.ResetTrailPath(position, time);
        model.Updated = true;
    }
    
    public void CharacterModelUpdate(float time)
    {
        foreach (CharacterModel model in this)
        {
            model.ModelUpdate(time);
        }
    }
}
