using UnityEngine;

public class SimRand : Singleton<SimRand>
{
	private int 	seed;
	private ulong	randNum;

	/// <summary>
	/// 시뮬레이터를 연산될때 사용하는 랜덤 시드로 인해, 동일한 시뮬레이터 결과를 유지한다
	/// 경주를 구성하는 정보와, 시드가 동일하면, 동일한 시뮬레이터 결과값을 가지게 된다.
	/// </summary>
	public int Seed {
		get {
			return seed;
		} set {
			// Setting the seed restarts the sequence, so equal seeds replay the same race.
			seed = value;
			randNum = (ulong)seed;
		}
	}

	/// <summary>
	/// [Serial Version] Simulator Rand 
	/// </summary>
	public int Rand() {
		// 레이스 시뮬레이터 Random 구동 방식을 C++ 기반 고정 Random Method 적용
		// syntax rule 에 위배되나, C++ 시뮬레이터와 최대한 비슷하도록 코딩 -> C# 이나 C++ 의 간단방식 Random fuctions 사용엔 한계..
		randNum = randNum * 1103515245UL + 12345UL;
		// Linear congruential step with 64-bit wraparound; dividing by 69069 before the int cast
		// is part of the sequence and must not change.
		return (int)(randNum / 69069UL);
	}

	/// <summary>
	/// 자바? Rand 를 흉내내어 구현함
	/// 패키지를 수정할때마다, Rand 의 Sequence 가 변경되서는 안됨. 변경되면, Defignation 수치가 변경되버림.
	/// </summary>
	/// <param name="min">Minimum.</param>
	/// <param name="max">Max.</param>
	public int Range( int min, int max ) {
		// max equal to min divides by zero; the result lies in [min, max).
		return Mathf.Abs(Rand() % (max - min)) + min;
	}

	public float Range( float min, float max ) {
		// Uses 15 bits, so the result can equal max.
		return Mathf.Abs(((Rand() & 32767) * (max - min) / 32767f)) + min;
	}
}
