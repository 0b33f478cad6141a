/*
 * Plain data holder for a language entry: an id, a name and a loading string, all set by the
 * constructor.
 */
using UnityEngine;

public class objLanguages
{
  public objLanguages(int id, string name, string loading)
  {
    this._id = id;
    this._name = name;
    this._loading = loading;
  }

  public int _id { get; set; }
  public string _name { get; set; }
  public string _loading { get; set; }

}
