using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in's player loop, run through the game's own scripts.
public class EngineTests
{
	public EngineTests() { EngineHost.Reset(); }

	static RotatePosition Orbiter(GameObject centre, Transform parent = null)
	{
		var go = new GameObject("Orbiter");
		if (parent != null) go.transform.SetParent(parent, false);
		go.SetActive(false);
		var rot = go.AddComponent<RotatePosition>();
		rot.m_oCenterRotate = centre;
		rot.m_fRotationSpeed = 90f;
		rot.m_fRotationUpdateDeltaTime = 0.5f;
		rot.m_fDistanceFromCenter = 2f;
		go.SetActive(true);
		return rot;
	}

	// RotatePosition steps 45 degrees around its centre at once, then once every 0.5 s of game time.
	[Fact]
	public void RotatePositionOrbitsItsCentreStepByStep()
	{
		var centre = new GameObject("Centre");
		centre.transform.position = new Vector3(10f, 0f, 5f);
		var rot = Orbiter(centre);
		Assert.Equal(45f, rot.m_fcurrentAngle);
		Assert.Equal(new Vector3(10f + Mathf.Sqrt(2f), Mathf.Sqrt(2f), 5f), rot.transform.position);
		EngineHost.Frames(30);
		Assert.Equal(45f, rot.m_fcurrentAngle);
		EngineHost.Frame();
		Assert.Equal(90f, rot.m_fcurrentAngle);
		Assert.Equal(new Vector3(10f, 2f, 5f), rot.transform.position);
	}

	[Fact]
	public void WaitForSecondsWaitsScaledTime()
	{
		Time.timeScale = 0.5f;
		var rot = Orbiter(new GameObject("Centre"));
		EngineHost.Frames(60);
		Assert.Equal(45f, rot.m_fcurrentAngle);
		EngineHost.Frame();
		Assert.Equal(90f, rot.m_fcurrentAngle);
		Assert.Equal(61, Time.frameCount);
	}

	// Deactivating a parent disables its children (their coroutines stop); reactivating enables them again.
	[Fact]
	public void SetActiveCascadesDownTheHierarchy()
	{
		var holder = new GameObject("Holder");
		var rot = Orbiter(new GameObject("Centre"), holder.transform);
		holder.SetActive(false);
		Assert.False(rot.isActiveAndEnabled);
		EngineHost.Frames(100);
		Assert.Equal(45f, rot.m_fcurrentAngle);
		holder.SetActive(true);
		Assert.Equal(90f, rot.m_fcurrentAngle);
		EngineHost.Frames(30);
		Assert.Equal(90f, rot.m_fcurrentAngle);
		EngineHost.Frame();
		Assert.Equal(135f, rot.m_fcurrentAngle);
	}

	[Fact]
	public void DestroyedObjectsEqualNullFromTheEndOfTheFrame()
	{
		var parent = new GameObject("Parent");
		var child = new GameObject("Child");
		child.transform.SetParent(parent.transform);
		var life = child.AddComponent<Life>();
		Object.Destroy(parent);
		Assert.True(parent != null && life != null);
		EngineHost.Frame();
		Assert.True(parent == null);
		Assert.True(child == null);
		Assert.False(life);
	}

	// A copy's fields that pointed inside the original point inside the copy: CostumeOriented hides the copy's own sides.
	[Fact]
	public void InstantiatePointsTheCopyAtItsOwnChildren()
	{
		var prefab = new GameObject("Costume");
		prefab.SetActive(false);
		var costume = prefab.AddComponent<CostumeOriented>();
		GameObject Side(string n) { var s = new GameObject(n); s.transform.SetParent(prefab.transform); return s; }
		costume.m_oGoLetfCostume = Side("Left"); costume.m_oGoRightCostume = Side("Right");
		costume.m_oGoUpCostume = Side("Up"); costume.m_oGoDownCostume = Side("Down");
		var copy = Object.Instantiate(prefab).GetComponent<CostumeOriented>();
		Assert.Same(copy.transform.GetChild(2).gameObject, copy.m_oGoUpCostume);
		copy.gameObject.SetActive(true);
		Assert.False(copy.m_oGoUpCostume.activeSelf);
		Assert.True(costume.m_oGoUpCostume.activeSelf);
		copy.transform.position = new Vector3(0f, 3f, 0f);
		EngineHost.Frames(20);
		Assert.True(copy.m_oGoUpCostume.activeSelf);
		Assert.False(copy.m_oGoDownCostume.activeSelf);
	}

	[Fact]
	public void LoadingASceneKeepsOnlyTheDontDestroyOnLoadRoots()
	{
		EngineHost.RegisterScene("InGame", () => new GameObject("Map"));
		var managers = new GameObject("Managers");
		Object.DontDestroyOnLoad(managers);
		var menu = new GameObject("Menu");
		AsyncOperation op = SceneManager.LoadSceneAsync("InGame");
		Assert.False(op.isDone);
		EngineHost.Frame();
		Assert.True(op.isDone);
		Assert.True(managers != null);
		Assert.True(menu == null);
		Assert.Equal("InGame", SceneManager.GetActiveScene().name);
		Assert.Equal("Map", Assert.Single(SceneManager.GetActiveScene().GetRootGameObjects()).name);
	}
}
