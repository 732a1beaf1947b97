using UnityEngine;

/// <summary>
/// A persistent singleton for GameObjects
/// </summary>
/// <remarks>
/// As a note, this is made as MonoBehaviour because we want to implement a generic Singleton, but GameObjects cannot be constructed. You must drag&drop this from Unity editor.
/// 
/// This should be the base type for any special classes that happen to be MonoBehaviours but don't get added to
/// objects to operate. 
/// Sample: public class MyManager : PersistentSingletonGameObject<MyManager> {}
/// </remarks>
public abstract class PersistentSingletonGameObject<T> : SingletonGameObject<T> where T : MonoBehaviour
{
  protected PersistentSingletonGameObject()
  {
  }
	
  /// <summary>
  /// Keeps the object across scene loads; subclasses that override Awake must call this.
  /// </summary>
  public virtual void Awake()
  {
    UnityEngine.Object.DontDestroyOnLoad(this.gameObject);
  }
}
