/*
 * Builds the map's boundary walls by cloning three template wall objects into columns down the
 * left and right edges and a row along the bottom, parenting each copy to this object. The copy
 * counts come from MapController's map dimensions, and the bottom row's height comes from the
 * current level's DownStonesHeight, so currentLevelData must be set before SpawnWalls runs.
 */
using UnityEngine;

public class AdminWallController : Singleton<AdminWallController> {

    public GameObject LeftWall;
    public GameObject RightWall;
    public GameObject downWall;

	public AdminWallController()
	{
		Instance = this;
	}

	public void SpawnWalls () {
        // One copy per five map units plus one: a map height of 100 gives 21 copies on each side.
        int count = MapController.MAP_HEIGTH / 5;
        Vector3 rightwallPosition = RightWall.transform.position;
        // The template itself is shifted, so its clones inherit the new x, and each call shifts it
        // again.
        rightwallPosition.x += MapController.MAP_WIDTH - 52;
        RightWall.transform.position = rightwallPosition;

        for (int i = 0; i < count + 1; i++)
        {
            SpawnWall(LeftWall, i);
            SpawnWall(RightWall, i);
        }


        int countDown = MapController.MAP_WIDTH/5;
        // Puts the bottom template's centre half its own height below -DownStonesHeight, raised by
        // 0.8.
        downWall.transform.position = new Vector3(downWall.transform.position.x, -LevelController.currentLevelData.DownStonesHeight - (downWall.GetComponent<Renderer>().bounds.size.y / 2) + 0.8f);


        for (int i = 0; i < countDown + 1; i++)
        {
            SpawnDownWall(downWall, i);
        }
        
	}
	public void SpawnDownWall (GameObject original, int j) {
        GameObject go = Instantiate(original);
        go.transform.parent = transform;
        go.transform.position = new Vector3(original.transform.position.x+ (original.GetComponent<Renderer>().bounds.size.x)*(j+1),original.transform.position.y, 0);

    }

    private void SpawnWall(GameObject original,int i )
    {
        GameObject go = Instantiate(original);
        go.transform.parent = transform;
        // Copy i sits (i+1) renderer heights below the template, so the copies stack downward
        // without covering it.
        go.transform.position = new Vector3(original.transform.position.x,
            original.transform.position.y-(original.GetComponent<Renderer>().bounds.size.y * (i + 1)), 0);
     
    }
}
