/*
 * Runs one mud man through its whole cycle in the open scene. dbSet spawns db1 and db2, and
 * walking into Out_00 places them. The player's distance then drives db1: at 3 units it appears
 * and throws its mud ball, and at 1.2 units it thrusts. One slash and the death event hide it.
 * Entering Out_omt removes any still up and brings the dead one back.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// db, the mud man (dorotabou). It stands in place; the shared builders are in EnemyTests.cs.
public class EnemyDbTests
{
	// Children 0-2 show and hide together: 0 DB (its animator, the animation events' dbAnimEnd, the model, the
	// neck bone, the body collider and the thrust box), 1 the mud ball tuchiDama, 2 the mound (its CamInOut);
	// then the ball's shadow. It throws the ball at range and thrusts up close.
	[Fact]
	public void DbThrowsItsMudBallAndThrustsUpCloseDiesToOneSlashAndIsRemovedOnLeavingTheArea()
	{
		// Exceptions keeps listening from here on, so the final empty check fails the test on any
		// exception thrown in between.
		var log = En.Exceptions();
		EnemyTests.Load("Scene", () =>
		{
			// Paths are made in this order, so DB is child 0, tuchiDama child 1 and db_tuchi child
			// 2; Shown and Gone are therefore asked about child 0.
			GameObject db = En.Prefab("db", new[] { typeof(AudioSource), typeof(dbControl) },
				"DB", typeof(Animator), typeof(dbAnimEnd), "DB/db_model", typeof(SkinnedMeshRenderer), "DB/dorotabou/koshi/hara/mune/kubi",
				"DB/col_db", typeof(MeshCollider), typeof(dbCollide), "DB/colAT_db", typeof(BoxCollider),
				"tuchiDama", typeof(Animator), "tuchiDama/dorodamaRoot/dorodama", typeof(SphereCollider), "tuchiDama/db_dorodama", typeof(SkinnedMeshRenderer),
				"db_tuchi", typeof(MeshRenderer), typeof(CamInOut), "dbdmShadowProjector");
			En.World<dbSet>("Out_World", "db_prfb", db);
			En.Area("Out_00"); En.Area("Out_omt");
		});
		GameObject db1 = GameObject.Find("db1"), db2 = GameObject.Find("db2");
		Assert.Equal(new Vector3(0, 100, 0), db1.transform.position);
		// Before any area is entered, db1 waits 100 units up with its parts off and scale zero.
		Assert.True(En.Gone(db1, 0));

		En.Enter("Out_00");
		Engine.Run(2);
		Assert.True(db1.transform.position.y < 1, "on an Out_00 spot");
		// The floor sits 0.3 below db1 so it has ground under its feet.
		En.Floor("Out_jimen", db1.transform.position - new Vector3(0, 0.3f, 0));
		// Standing 3 units further along z and turned 180 degrees leaves the player facing back
		// toward db1.
		En.Stand(db1.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(db1, 0), 0.1f));
		Assert.Contains("SE_syutugen", En.Sounds(db1));
		Engine.Step();
		db1.transform.Find("db_tuchi").SendMessage("OnBecameVisible");

		Animator anim = db1.transform.Find("DB").GetComponent<Animator>();
		SphereCollider ball = db1.transform.Find("tuchiDama/dorodamaRoot/dorodama").GetComponent<SphereCollider>();
		Assert.True(En.Until(() => ball.enabled, 6), "it throws the mud ball after its interval");
		Assert.True(anim.IsTriggerSet("dbGoAttack1"));
		Assert.True(db1.transform.Find("tuchiDama").GetComponent<Animator>().IsTriggerSet("damaMotStart"));
		Assert.Contains("SE_attack_db1", En.Sounds(db1));
		// attack1End_Rev is the clip's event; sent by hand, it must switch the ball's collider
		// off.
		db1.transform.Find("DB").SendMessage("attack1End_Rev");
		Assert.False(ball.enabled);

		En.Stand(db1.transform.position + new Vector3(0, 0, 1.2f), 180);
		BoxCollider thrust = db1.transform.Find("DB/colAT_db").GetComponent<BoxCollider>();
		Assert.True(En.Until(() => thrust.enabled, 0.5f), "up close it thrusts");
		Assert.True(anim.IsTriggerSet("dbGoAttack2"));
		Assert.Equal(Vector3.one, thrust.transform.localScale);
		Assert.True(En.Until(() => !thrust.enabled, 0.5f));

		En.Hit(db1.transform.Find("DB/col_db").gameObject);
		Assert.True(anim.IsTriggerSet("dbGoDead"));
		Assert.Contains("SE_dead_db", En.Sounds(db1));
		// deadAfter_Rev is the death clip's event; only after it is db1 hidden.
		db1.transform.Find("DB").SendMessage("deadAfter_Rev");
		Assert.True(En.Gone(db1, 0));

		En.Stand(db2.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(db2, 0), 0.1f));
		// Far away from both, so the area change happens with db2 still up.
		En.Stand(new Vector3(100, 0, 100));
		En.Enter("Out_omt");
		Engine.Run(2);
		Assert.Equal(Vector3.zero, GameObject.Find("Out_00").transform.position);
		Assert.True(En.Gone(db2, 0), "the one still up is removed");
		En.Stand(db1.transform.position + new Vector3(0, 0, 3), 180);
		Assert.True(En.Until(() => En.Shown(db1, 0), 0.1f), "the dead one comes back in the new area");
		Assert.Empty(log);
	}
}
