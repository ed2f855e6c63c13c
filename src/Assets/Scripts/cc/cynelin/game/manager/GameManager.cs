/*
 * Holds the game's shared state and runs a side-scrolling spawn loop. Static fields keep
 * persistent progress (best score, game-over count, owned fish) and colors, while the singleton
 * instance keeps live balloons, stars, their pools and the spawn lines. start() arms a run, and
 * FixedUpdate calls appear() each physics step while played is set and paused is clear; appear()
 * recycles inactive objects and spawns new ones once the player's x passes a spawn line. boom()
 * ends a run, and reset() returns everything to the pools for the next one. Progress is read by
 * load() and written by seve() as JSON in Seve_U3d.txt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;
using dramenex.utils;
using dramenex.utils.design;
using dramenex.view;
using dramenex.game.water;
using dramenex.io;
using cc.cynelin.game.view;
using cc.cynelin.game.view.ui;
using cc.cynelin.game.controller;

namespace cc.cynelin.game.manager {
	public class GameManager : Singleton {

		/// <summary>
		/// Each audio key is a Resources path; PlayAudio loads the clip from it once and caches it
		/// under the same string.
		/// </summary>
		public static string BTN = "Audio/btn_on";
		public static string STAR = "Audio/star_boom";
		public static string DEAD = "Audio/dead";
		public static string BOOM = "Audio/dead_boom";

		/// <summary>
		/// Sizes fishList, so fish indices run from 0 to 24.
		/// </summary>
		public static int fishMaxCount = 25;
		/// <summary>
		/// Decremented once for each owned fish found by load() and once for each fish granted by
		/// getNewFish().
		/// </summary>
		public static int fishNo = 20;
		public static int fishReward = 20;

		public static GameManager getInstance() {
			return getInstance(typeof(GameManager)) as GameManager;
		}

		protected override void dispose() {
		}

		/// <summary>
		/// The new fishList is all zeros except the entry at fishIndex, so a fresh list holds one
		/// owned fish for getFish to pick. _dispatched starts true, so the first ball_appear
		/// compares against generate_line directly instead of recomputing it.
		/// </summary>
		protected override void init() {
			_dispatched = true;
			fishList = new int[fishMaxCount];
			fishList[fishIndex] = 1;
			objectsPool = new List<Balloon>();
			starPool = new List<Star>();
			objects = new List<Balloon>();
			stars = new List<Star>();
			generate_line = next_line;
			star_generate_line = next_line;
			_audioClips = new Dictionary<string, AudioClip>();
        }

		static Dictionary<string, AudioClip > _audioClips;
		static AudioSource audio;

		/// <summary>
		/// On the first call, looks up the AudioSource on the scene object named Audio and keeps
		/// it. A clip is loaded from Resources only on a cache miss; later calls with the same path
		/// reuse it.
		/// </summary>
		public static void PlayAudio(string type) {
			if (audio == null) {
				audio = GameObject.Find("Audio").GetComponent<AudioSource>();
			}
			AudioClip t_audio = getAClip(type);
			if (t_audio == null) {
				t_audio = Resources.Load<AudioClip>(type);
				Debug.Log("LoadAudio:" + t_audio);
				addAClip(type, t_audio);
			}
			audio.PlayOneShot(t_audio);
			audio.Play();
		}

		/// <summary>
		/// Returns null for a path not cached yet, which tells PlayAudio to load and add it.
		/// </summary>
		static AudioClip getAClip(string type) {
			if (_audioClips == null) {
				Debug.LogError("编辑器代码已修改，需重新运行游戏");
			}
			if (_audioClips.ContainsKey(type)) {
				return _audioClips[type];
			}
			return null;
		}

		/// <summary>
		/// Dictionary.Add throws on a duplicate key; PlayAudio only calls this after getAClip has
		/// missed.
		/// </summary>
		static void addAClip(string name, AudioClip obj) {
			_audioClips.Add(name, obj);
		}

		/// <summary>
		/// allScore holds the best score (raised in setScore), overCount counts game overs, and
		/// fishList marks each fish index 1 for owned and 0 for not owned.
		/// </summary>
		public static int allScore;
		public static int overCount;
		public static int fishIndex;
		public static int[] fishList;

		/// <summary>
		/// An empty save string keeps the defaults. Saved fishList entries are copied by position,
		/// and each 1 decrements fishNo. The final line replaces fishIndex with a random owned
		/// fish, so the saved fishIndex never survives a load.
		/// </summary>
		public static void load() {
			string data = FileUtil.readString("Seve_U3d.txt");
			Debug.Log("load:" + data);
			if (data != string.Empty) {
				JsonData json = JsonMapper.ToObject(data);
				allScore = (int)json["allScore"];
				fishIndex = (int)json["fishIndex"];
				overCount = (int)json["overCount"];
				JsonData temp = json["fishList"];
				if (temp != null && temp.IsArray) {
					for (int i = 0; i < temp.Count; i++) {
						fishList[i] = (int)temp[i];
						if (fishList[i] == 1) {
							fishNo--;
						}
					}
				}
			}
			fishIndex = getFish();
		}

		public static void seve() {
			JsonData json = new JsonData();
			json["allScore"] = allScore;
			json["fishIndex"] = fishIndex;
			json["overCount"] = overCount;
			// The int array is round-tripped through JSON text so it becomes a JsonData array that
			// can be nested under the fishList key.
			json["fishList"] = JsonMapper.ToObject(JsonMapper.ToJson(fishList));
			FileUtil.writeString("Seve_U3d.txt", json.ToJson());
		}


		public static Color backColor;
		public static Color faceColor;
		public static Color ballColor;
		public static Color ballColor1;
		public static Color waterColor;
		public static Material backMaterial;
		public static Material waterMaterial;

		/// <summary>
		/// Each nonzero channel of the random face color is raised by a fixed amount, and zero
		/// channels get a fixed value. For example, face (0.2, 0, 0) gives back (0.95, 0.85, 0.85)
		/// and water (0.88, 0.45, 0.45) at alpha 0.7.
		/// </summary>
		public static void initColor() {
            Color color = ColorUtil.randomColor(RandomColorMode.TWO);
			faceColor = color;
			backColor = new Color();
			backColor.r = (color.r> 0) ? color.r + 0.75f : 0.85f;
			backColor.g = (color.g > 0) ? color.g + 0.75f : 0.85f;
			backColor.b = (color.b > 0) ? color.b + 0.75f : 0.85f;
			backColor.a = 1;
			waterColor = new Color();
			waterColor.r = (color.r > 0) ? color.r + 0.68f : 0.45f;
			waterColor.g = (color.g > 0) ? color.g + 0.68f : 0.45f;
			waterColor.b = (color.b > 0) ? color.b + 0.68f : 0.45f;
			waterColor.a = 0.7f;
			// Inverts the water color; in the example above this gives (0.12, 0.55, 0.55), which
			// becomes ballColor1 and the base for ballColor.
			color = new Color(1 - waterColor.r, 1 - waterColor.g, 1 - waterColor.b, 1);
			ballColor = color.setOffset(0.3f);
			ballColor1 = color;
		}

		/// <summary>
		/// Picks new colors and applies them to the camera background and to both water materials.
		/// It then destroys and re-initializes the water so the change shows. The water part is
		/// skipped while GameManager has no water assigned.
		/// </summary>
		public static void setMaterial() {
			initColor();
			if (Camera.main != null) {
				Camera.main.backgroundColor = backColor;
			}
			if (GameManager.getInstance().water != null) {
				Material material = GameManager.getInstance().water.waterMaterial;
				material.color = waterColor;
				material = GameManager.getInstance().water.instantiatedWaterSplash.GetComponent<Renderer>().sharedMaterial;
				material.color = waterColor;

				GameManager.getInstance().water.DestroyWater();
				GameManager.getInstance().water.initialize();
			}
		}


		public static Material getMaterial(Renderer render) {
			return render.sharedMaterial;
		}

		public static Color getColor(float offset) {
			Color color = new Color(UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), UnityEngine.Random.Range(0f, 1f), 1);
			return getOffsetColoer(color, offset);
		}

		/// <summary>
		/// Scales the color so its channel mean moves from t up by a random amount between 0 and
		/// offset. Example: (0.2, 0.4, 0.6) with offset 0.2 and a roll of 1.5 gives t 0.4, k 0.5, m
		/// 1.25, and a result of (0.25, 0.5, 0.75).
		/// </summary>
		public static Color getOffsetColoer(Color color, float offset) {
			float t = (color.r + color.g + color.b) / 3;
			float k = t + UnityEngine.Random.Range(1f, 2f) * offset - offset;
			float m = k/t;
			return new Color() {
				r = color.r * m,
				g = color.g * m,
				b = color.b * m,
				a = 1
			};
        }


		public int score;
		/// <summary>
		/// Static so that StartMenuController.Update and the static FixedUpdate can read them
		/// without the instance.
		/// </summary>
		public static bool played = false;
		public static bool paused = false;
		public List<Balloon> objectsPool;
		public List<Star> starPool;
		public float objectsMinDistance = 4;
		public float objectsMaxDistance = 5;
		public float objectsMinY = -6;
		public float objectsMaxY = -4;
		public float objectsMinRotation = -45;
		public float objectsMaxRotation = 45;
		public List<Balloon> objects;
		public List<Star> stars;
		public Particles ballBoomPart;
		public Particles starBoomPart;
		public Fish player;
		public Water2D water;
		/// <summary>
		/// line is the base spacing between balloon groups. next_line is the gap used before NORMAL
		/// groups and shrinks from 3 toward 2 in select_next_type.
		/// </summary>
		float line = 2;
		float next_line = 3;
		/// <summary>
		/// How far ahead of the player's x every balloon and star is placed.
		/// </summary>
		float appear_margin = 5;

		public static void reset() {
			getInstance().p_reset();
        }

		/// <summary>
		/// Removes the Buoyancy2D that p_start added, then walks each list from its end so removing
		/// the current item does not shift items not yet visited. Every live balloon and star is
		/// moved back to its pool and deactivated.
		/// </summary>
		void p_reset() {
			Buoyancy2D b = water.gameObject.GetComponent<Buoyancy2D>();
			if (b) {
				b.enabled = false;
				UnityEngine.Object.Destroy(b);
			}
			for (int i = objects.Count - 1; i >= 0; i--) {
				Balloon o = objects[i];
				objects.Remove(o);
				objectsPool.Add(o);
				o.controller.enabled = false;
				o.go.SetActive(false);
			}

			for (int i = stars.Count - 1; i >= 0; i--) {
				Star o = stars[i];
				stars.Remove(o);
				starPool.Add(o);
				o.go.SetActive(false);
			}

			// Restores the water scroll that pause() and stop() set to zero.
			water.uvAnimationSpeed = new Vector2(12f, 0f);
			player.go.SetActive(true);
			player.controller.initialize();
			Camera.main.GetComponent<CameraController>().initialize();

			score = 0;
			setMaterial();
			paused = false;
			showStar();
			showScore();
            // Chooses a random owned fish; setIndex saves and re-animates the player only if the
            // index changed.
            int index = getFish();
            setIndex(index);
        }

		public static void start() {
			getInstance().p_start();
        }

		/// <summary>
		/// Adds the Buoyancy2D that p_reset later removes, so a reset must come between two starts
		/// to avoid stacking them.
		/// </summary>
		void p_start() {

			Buoyancy2D b  = water.gameObject.AddComponent<Buoyancy2D>();
			b.buoyancyFactor = 0.0008f;
			b.dragCoefficent = 1f;
			b.angularDragCoefficent = 1f;

			played = true;

			float start_x = player.go.transform.position.x;
			next_line = line * 1.5f;
			generate_line = start_x + next_line;
			star_generate_line = start_x + next_line;
			showStar();
		}

		/// <summary>
		/// pause keeps played set but blocks spawning through paused, while stop clears played;
		/// both freeze the water scroll.
		/// </summary>
		public static void pause() {
			paused = true;
			getInstance().water.uvAnimationSpeed = new Vector2(0, 0);
		}

		public static void stop() {
			played = false;
			getInstance().water.uvAnimationSpeed = new Vector2(0, 0);
		}

		public bool _dispatched;
		public bool _stardispatched;
		public enum GROUP_TYPE {
			NONE = -1,
			SLOW = 0,
			MOVE = 1,
			PASSING = 2,
			RAPID = 3,
			NORMAL = 4,
			NUM = 5
		}
		public GROUP_TYPE type = GROUP_TYPE.NORMAL;
		public GROUP_TYPE type_next = GROUP_TYPE.NORMAL;
		public GROUP_TYPE star_type = GROUP_TYPE.NORMAL;
		public static bool isShowAdmob;
		public static int showAdmob = 0;
		public static void FixedUpdate() {
			if (played && !paused) {
                getInstance().appear();
			}
		}

		public float generate_line;
		public float star_generate_line;
		void appear() {
			ball_appear();
			star_appear();
		}

		/// <summary>
		/// Runs each active physics step: it scores balloons the player has passed, recycles
		/// inactive balloons, and spawns the next group once the player crosses generate_line.
		/// </summary>
		void ball_appear() {
			List<Balloon> l = new List<Balloon>();
			float start = player.go.transform.position.x;
			foreach (Balloon ball in objects) {
				float ball_x = ball.go.transform.position.x;
				// A balloon whose x falls more than 1 behind the player scores once; overed stops
				// it from scoring again.
				if (!ball.overed && ball_x < start - 1) {
					ball.overed = true;
					setScore();
				}
				// Inactive balloons are collected first, because removing from objects inside the
				// foreach would throw.
				if (!ball.go.activeInHierarchy) {
					l.Add(ball);
				}
			}
			for (int i = l.Count - 1; i >= 0; i--) {
				Balloon ball = l[i];
				objects.Remove(ball);
				objectsPool.Add(ball);
			}
			// _dispatched is false right after a spawn and is set again only while fewer than 10
			// balloons are live. The next line then depends on type_next: NORMAL adds next_line,
			// SLOW adds 4, anything else adds 2. For example, a player at x 10 with SLOW next
			// spawns after x 14.
			if (!_dispatched) {
				if (objects.Count < 10) {
					_dispatched = true;
				}
				if (_dispatched) {
					if (type_next == GROUP_TYPE.NORMAL) {
						generate_line = start + next_line;
					} else if (type_next == GROUP_TYPE.SLOW) {
						generate_line = start + line * 2;
					} else {
						generate_line = start + line;
					}
				}
			}
			if (!_dispatched) {
				return;
			}
			if (start > generate_line) {
				type = type_next;
				switch (type) {
				case GROUP_TYPE.SLOW:
				case GROUP_TYPE.NORMAL:
					dispatch_normal();
					break;
				case GROUP_TYPE.MOVE:
					dispatch_move();
					break;
				// PASSING and NONE land here and place no balloon, but the flag is still cleared
				// and no_miss_count still advances.
				default:
					break;
				}
				_dispatched = false;
				no_miss_count++;
				select_next_type();
			}
		}

		/// <summary>
		/// Mirrors ball_appear for stars, without scoring, and draws a new random gap after each
		/// star.
		/// </summary>
		void star_appear() {
			List<Star> l = new List<Star>();
			float start = player.go.transform.position.x;
			foreach (Star star in stars) {
				if (!star.go.activeInHierarchy) {
					l.Add(star);
				}
			}
			for (int i = l.Count - 1; i >= 0; i--) {
				Star star = l[i];
				stars.Remove(star);
				starPool.Add(star);
			}
			if (!_stardispatched) {
				if (stars.Count < 10) {
					_stardispatched = true;
				}
				if (_stardispatched) {
					// Integer Range(0, 2) yields 0 or 1, that is SLOW (2 to 4 ahead) or MOVE,
					// which takes the last branch (4 to 6 ahead).
					star_type = (GROUP_TYPE)UnityEngine.Random.Range(0, 2);
					if (star_type == GROUP_TYPE.NORMAL) {
						star_generate_line = start + UnityEngine.Random.Range(1f, 2f);
					} else if (star_type == GROUP_TYPE.SLOW) {
						star_generate_line = start + UnityEngine.Random.Range(2f, 4f);
					} else {
						star_generate_line = start + UnityEngine.Random.Range(4f, 6f);
					}
				}
            }
			if (!_stardispatched) {
				return;
			}
			if (start > star_generate_line) {
				_stardispatched = false;
				addStar();
			}
		}

		int no_miss_count = 0;
		public int size = 1;
		/// <summary>
		/// Weights 50, 10 and 40 out of 100 map rolls 0–49 to SLOW, 50–59 to MOVE and 60–99 to
		/// PASSING. The NORMAL gap lerps from 3 down to 2 over the first 10 groups; for example,
		/// no_miss_count 5 gives 2.5.
		/// </summary>
		public void select_next_type() {
			int[] arr = { 50, 10, 40 };
			type_next = (GROUP_TYPE)roundTable(100, arr);
			float x =  (float)no_miss_count / 10;
            x = Mathf.Clamp01(x);
            next_line = Mathf.Lerp(line * 1.5f, line, x);
		}
		public float force = -1;
		/// <summary>
		/// Normal balloons appear 5 ahead of the player at a random height between -2 and 2, while
		/// dispatch_move uses heights from 0 to 5. z is set to -1 in both.
		/// </summary>
		public void dispatch_normal() {
			Vector3 appear_position = player.position;
			appear_position.y = UnityEngine.Random.Range(-2f, 2f);
			appear_position.x += appear_margin;

			appear_position.z = -1;

			addObject(appear_position, Balloon.TYPE.NORMAL);
		}

        public void dispatch_move()
        {
            Vector3 appear_position = player.position;
            appear_position.y = UnityEngine.Random.Range(0f, 5f);
            appear_position.x += appear_margin;

            appear_position.z = -1;

            addObject(appear_position, Balloon.TYPE.MOVE);
        }

        /// <summary>
        /// Reuses the first pooled balloon when one exists and only instantiates the prefab when
        /// the pool is empty. The balloon is then re-initialized, recolored and placed.
        /// </summary>
        void addObject(Vector3 appear_position, Balloon.TYPE type) {
			Vector3 object_position = appear_position;
            Balloon o;
			if (objectsPool.Count > 0) {
				o = objectsPool[0];
				objectsPool.Remove(o);
			} else {
                o = new Balloon ("Prefabs/Balloon");
			}
            o.type = type;
            o.initialize();
            o.sRenderer.color = ballColor;
            o.faceSRenderer.color = ballColor1;
            o.go.transform.position = object_position;

            o.go.transform.eulerAngles = new Vector3(0, -180, UnityEngine.Random.Range(0, 360));
            o.go.transform.localScale = Vector3.one * 0.4f;
            objects.Add(o);
            if (!o.go.activeInHierarchy)
            {
                o.go.SetActive(true);
            }
            // Cleared so a recycled balloon can score again in ball_appear.
            o.overed = false;
		}

		/// <summary>
		/// Places the star 5 ahead of the player at a height of 1 to 4 above or below zero, with
		/// the sign chosen by a coin flip.
		/// </summary>
		void addStar() {
			Vector3 appear_position = player.position;
			appear_position.z = -1;
			float a = UnityEngine.Random.Range(0f, 1f);
			a = (a > 0.5) ? 1 : -1;
			appear_position.y = UnityEngine.Random.Range(1f, 4f) * a;
			appear_position.x += appear_margin;

			Star o;
			if (starPool.Count > 0) {
				o = starPool[0];
				starPool.Remove(o);
			} else {
				o = new Star("Prefabs/Star");
			}
			o.initialize();
			o.position = appear_position;
			o.transform.eulerAngles = new Vector3(0, -180, UnityEngine.Random.Range(0, 360));
			o.transform.localScale = Vector3.one * 0.5f;
			stars.Add(o);
			if (!o.go.activeInHierarchy) {
				o.go.SetActive(true);
			}
		}

		/// <summary>
		/// Weighted pick that returns the first index whose band [offset, offset + weight) contains
		/// the roll. It returns -1 when the roll lands in no band or percents is null. With randNum
		/// above 1, that many rolls are summed and then divided, which pulls results toward the
		/// middle.
		/// </summary>
		public static int roundTable(int totalPercent, int[] percents, int randNum = 1) {
			if (percents == null) return -1;
			int index = -1;
			int offset = 0;
			int randomNum = 0;
			if (randNum > 1) {
				for (int i = randNum - 1; i >= 0; --i) {
					randomNum += UnityEngine.Random.Range(0, totalPercent);
				}
			} else {
				randomNum = UnityEngine.Random.Range(0, totalPercent);
			}
			randomNum /= randNum;
			for (int i = 0; i < percents.Length; ++i) {
				if (randomNum >= offset && randomNum < (percents[i] + offset)) {
					index = i;
					break;
				}
				offset += percents[i];
			}
			return index;
		}


        /// <summary>
        /// Ignores a repeated index; otherwise it saves the change and switches the player's
        /// animation when a player exists.
        /// </summary>
        public static void setIndex(int index)
        {
            if (fishIndex == index)
            {
                return;
            }
            fishIndex = index;
            seve();
            if (getInstance().player != null)
            {
                getInstance().player.setAnimc(fishIndex);
            }
        }

        /// <summary>
        /// Grants a random unowned fish, marks it owned and selects it; nothing happens when every
        /// fish is owned.
        /// </summary>
        public static void getNewFish()
        {
            int[] arr = getNoFish();
            int count = arr.Length;
            if (count > 0)
            {
                fishNo--;
                int index = UnityEngine.Random.Range(0, count);
                int a = arr[index];
                fishList[a] = 1;
                setIndex(a);
            }
        }

        public static int[] getNoFish()
        {
            List<int> arr = new List<int>();
            for (int i = 0; i < fishList.Length; i++)
            {
                if (fishList[i] == 0)
                {
                    arr.Add(i);
                }
            }
            return arr.ToArray();
        }

        /// <summary>
        /// Returns a random owned index, or 0 when none is owned.
        /// </summary>
        public static int getFish()
        {
            List<int> arr = new List<int>();
            for (int i = 0; i < fishList.Length; i++)
            {
                if (fishList[i] == 1)
                {
                    arr.Add(i);
                }
            }
            int num = 0;
            if (arr.Count > 0)
            {
                int index = UnityEngine.Random.Range(0, arr.Count);
                num = arr[index];
            }
            else
            {
                num = 0;
            }
            return num;
        }

        /// <summary>
        /// Pauses rather than stops, so played stays true while the player and balloon are hidden.
        /// </summary>
        public void ballBoom(Balloon ball) {
			pause ();
			player.go.SetActive (false);
			ball.go.SetActive (false);
		}

		/// <summary>
		/// Ends the run by stopping spawning, playing the burst in the ball color at the balloon
		/// and splashing the water at the player. It then hides both objects, plays the boom sound,
		/// shows the over screen, and saves so any fish unlocked in showOver persists.
		/// </summary>
		public void boom (Balloon ball)	{

			stop ();
			if (ballBoomPart == null) {
				ballBoomPart = new Particles ("Prefabs/Boom");
				ballBoomPart.go.name = "ballBoomPart";
			}
			ballBoomPart.particleSystem.GetComponent<Renderer> ().material.color = ballColor;
			ballBoomPart.transform.position = ball.transform.position;
			ballBoomPart.particleSystem.Play ();

			water.uvAnimationSpeed = new Vector2 (0, 0);
			water.ObjectEnteredWater(player.position, force, size, true, true);


			player.go.SetActive (false);
			ball.go.SetActive (false);

			PlayAudio(BOOM);

			showOver();
			seve();
		}

		public void showScore() {
			GameUI ui = Navigator.ui as GameUI;
			if (ui == null)
				return;

		}

		/// <summary>
		/// Each game over raises overCount, and fish index overCount/2 is unlocked if it is in
		/// range and still unowned. For example, the 7th game over checks index 3, so a new index
		/// comes into reach every second game over up to index 24.
		/// </summary>
		public void showOver() {
			Navigator.Flow(Navigator.OVER_UI);
			OverUI ui = Navigator.ui as OverUI;
			if (ui == null)
				return;
        
			ui.newScoreText.text = "" + score;
			ui.bestScoreText.text = "" + allScore;

			int temp = ++overCount;
			int index = temp/2;
			if (fishList.Length > index && fishList[index] == 0)
			{
				ui.rewardButton.SetActive(true);
				fishList[index] = 1;
				string url = "Texture/fish/fish_" + index;
				ui.newFish.sprite = Resources.Load<Sprite>(url);
                ui.newFish.SetNativeSize();
            }
		}

		void onUpdateComple(bool success) {
		}
      

		/// <summary>
		/// Score rises by one per passed balloon or collected star, and allScore follows it as the
		/// best score.
		/// </summary>
		public void setScore() {
			++score;
			if (score > allScore) {
				allScore = score;
			}
			showStar();
		}

        public void setStar()
        {
            setScore();
        }

		/// <summary>
		/// Writes the score only when the current UI is a GameUI; on other screens nothing is
		/// shown.
		/// </summary>
		public void showStar() {
			GameUI ui = Navigator.ui as GameUI;
			if (ui == null)
				return;

			ui.starText.text = "" + score;
		}

		public void starBoom(Star star) {
			// The active check makes each star count once, since the star is deactivated before
			// scoring.
			if (star.go.activeInHierarchy) {
                star.go.SetActive(false);
                setStar();
                if (starBoomPart == null) {
                    starBoomPart = new Particles("Prefabs/Boom");
                    starBoomPart.particleSystem.startSize = UnityEngine.Random.Range(0.3f, 0.5f);
                }
                starBoomPart.transform.position = star.transform.position;
                starBoomPart.GetComponent<Renderer>().material.color = faceColor;
                starBoomPart.particleSystem.Play();
                PlayAudio(STAR);
			}
		}

        /// <summary>
        /// Creates a smart banner at the bottom center through the Android AdMob plugin; hideAdMob
        /// destroys it.
        /// </summary>
        public static void showAdMob()
        {
            AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_UNIT_ID", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
        }

        public static void hideAdMob()
        {
            AdMobAndroid.destroyBanner();
        }
	}
}
