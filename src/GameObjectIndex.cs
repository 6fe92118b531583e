/// <summary>
/// Index of each object in GlobalGameObject.m_oObjects.
/// </summary>
public enum GameObjectIndex
{
	DalveRelGO
}
