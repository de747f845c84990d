using System;
using System.Collections.Generic;
using NE.Hsp;

/**
 * HSP 메이트 처리용 승인 API를 제공한다.
 *
 * 해당 API는 아래와 같은 경우 동작하지 않으며, 에러 리턴된다.
 *
 *	1. HSP NClick Code 가 삽입되지 않은 경우
 *	(HSP 메이트 관련 API는 HSP NClick이 체킹하는 API호출 시마다 저장한다.)
 *	2. 해당 게임에서 HSP NClick 버튼을 한번도 클릭한 적이 없는 경우
 *
 * (상기 두 경우는 HSP NStat상 wl_uk 항목을 알 수 없기 때문이다.)
 */
[Obsolete("HSPAmigo is deprected")]
public class HSPAmigo
{
	/// <summary>
	/// Per-member outcome of a batch relation request: one entry for each opponent.
	/// </summary>
	public class HSPAmigoRelationResult
	{
		public long MemberNo {
			get;
			set;
		}
		public long OpponentMemberNo {
			get;
			set;
		}
		public RelationResultType Result {
			get;
			set;
		}
	}

	public class HSPAmigoRelationInfo
	{
		/// <summary>
		/// The property name is kept as spelled, because callers bind to it.
		/// </summary>
		public string GroudId {
			get;
			set;
		}
		public long MemberNo {
			get;
			set;
		}
		public long OpponentMemberNo {
			get;
			set;
		}
		public RelationCode Code {
			get;
			set;
		}
		public long SocialPoint {
			get;
			set;
		}
		public string ExtraData {
			get;
			set;
		}
		public string RegDate {
			get;
			set;
		}
	}

	public interface HSPAmigoRelationResultCB
	{
		void OnReceive(List<HSPAmigoRelationResult> relationResultList, HSPResult result);
	}

	public interface HSPAmigoCB
	{
		void OnResult(HSPResult result);
	}

	public interface HSPAmigoMatesCB
	{
		void OnReceive(List<long> memberNos, HSPResult result);
	}

	public interface HSPAmigoMatesCountCB
	{
		void OnReceive(long count, HSPResult result);
	}

	public interface HSPAmigoRelationsCB
	{
		void OnReceive(List<HSPAmigoRelationInfo> relationInfos, HSPResult result);
	}

	public interface HSPAmigoQuerySocialPointCB
	{
		void OnReceive(long socialPoint, HSPResult result);
	}

	public interface HSPAmigoQueryExtraDataCB
	{
		void OnReceive(string extraData, HSPResult result);
	}

	/// <summary>
	/// These numeric values are part of the bridge contract with the native SDK. Renumbering them
	/// changes what is sent and received.
	/// </summary>
	public enum RelationCode
	{

		RELATION_MATE = 0,
		RELATION_MATE_PROPOSED = 1,
		RELATION_MATE_PROPOSAL_BLOCK = 2,
		RELATION_MATE_BLOCK = 3,
		RELATION_NONE = 4
	}

	/// <summary>
	/// The values are fixed the same way as RelationCode. Every operation that returns
	/// HSPAmigoRelationResultCB yields one of these codes per opponent member.
	/// </summary>
	public enum RelationResultType
	{
		RESULT_SUCCESS = 0,
		RESULT_SYSTEM_ERROR = 1,
		RESULT_ALREADY_ACCEPTED = 2,
		RESULT_ALREADY_REQUESTED = 3,
		RESULT_ALREADY_BLOCKED = 4,
		RESULT_ALREADY_MATE = 5,
		RESULT_NO_MATE = 6
	}

	/// <summary>
	/// Selects the direction for the proposed-mates queries. It is passed through without an int
	/// cast, unlike SocialPointType and FollowingType.
	/// </summary>
	public enum ProposedType
	{

		PROPOSED_FROM_ME = 0,

		PROPOSED_TO_ME = 1

	}

	public enum SocialPointType
	{

		SOCIAL_POINT_ADD = 0,
		SOCIAL_POINT_UPDATE = 1

	}

	public enum FollowingType
	{
		FOLLOWER = 0,
		FOLLOWEE = 1,
		MUTUAL_FOLLOW = 2

	}


	/**
	 * 다른 게이머들에게 메이트 신청하기 위한 API
	 *
	 * @param memberNos  메이트 신청을 하고자 하는 게이머들의 회웨번호 목록
	 * @param callback   메이트 신청 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void ProposeMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		// The first argument is the operation code understood by HspNativeBridge.AmigoCall. Codes
		// 0 through 25 each map to one method in this class, so reusing or reordering a code
		// redirects a call to a different native operation.
		HspNativeBridge.AmigoCall(0, callback, memberNos);
	}

	/**
	 * 다른 게이머들에게 메이트 수락하기 위한 API
	 *
	 * @param memberNos  메이트 수락을 하고자 하는 게이머들의 회원번호 목록
	 * @param callback   메이트 수락 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void AcceptMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(1, callback, memberNos);
	}

	/**
	 * 다른 게이머들에게 메이트 거절하기 위한 API
	 *
	 * @param memberNos  메이트 거절을 하고자 하는 게이머들의 회원번호 목록
	 * @param callback   메이트 거절 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void RejectMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(2, callback, memberNos);
	}

	/**
	 * 다른 게이머들과의 메이트를 해제하기 위한 API
	 *
	 * @param memberNos 메이트 해제를 하고자 하는 게이머들의 회원번호 목록
	 * @param callback  메이트 해제 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void DismissMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(3, callback, memberNos);
	}

	/**
	 * 메이트 신청 메시지를 보낸 사항을 삭제하기 위한 API
	 *
	 * @param memberNos 메이트 신청 메시지를 보낸 사항을 삭제하고자 하는 게이머들의 회원번호 목록
	 * @param callback  메이트 신청 메시지를 보낸 사항 삭제에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void DeleteMatesProposal(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(4, callback, memberNos);
	}

	/**
	 * 1:1 메이트 신청을 차단시키기 위한 API<br/>
	 * BlockMates 는 이미 메이트를 신청한 상태에서 상대방의 메이트 신청을 차단 시키기 위한 API
	 *
	 * @param memberNos 메이트 신청을 차단시키고자 하는 게이머들의 회원번호 목록
	 * @param callback  메이트 신청 차단에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void BlockMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(5, callback, memberNos);
	}

	/**
	 * 메이트 신청한 총 회원 수를 구하기 위한 API<br/>
	 * type 으로는 내가 메이트 신청한 회원 목록에 대한 건수를 구할 때는 HSPProposedType.PROPOSED_FROM_ME<br/>
	 * 나에게 메이트 신청한 회원 목록에 대한 건수를 구할 때는 HSPProposedType.PROPOSED_TO_ME 를 설정한다.
	 *
	 * @param type     내가 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_FROM_ME<br/>
	 *                 나에게 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_TO_ME
	 * @param callback 메이트 신청한 총 회원 건수 조회에 대한 결과 콜백 (건수)
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryProposedMatesCount(ProposedType type, HSPAmigoMatesCountCB callback)
	{
		// The enum is passed as-is here. Code 20 and code 21 cast their enums to int before
		// calling AmigoCall.
		HspNativeBridge.AmigoCall(6, callback, type);
	}

	/**
	 * 메이트 신청한 회원에 대한 정보를 건수 단위로 조회하기 위한 API<br/>
	 * type 으로는 내가 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_FROM_ME<br/>
	 * 나에게 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_TO_ME 를 설정한다.
	 *
	 * @param type     내가 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_FROM_ME<br/>
	 *                 나에게 메이트 신청한 회원 목록일 경우 HSPProposedType.PROPOSED_TO_ME
	 * @param index    메이트 신청한 회원 목록에 대한 조회 시작 인덱스
	 * @param count    메이트 신청한 회원 목록 조회 건수
	 * @param callback 메이트 신청한 총 회원 건수 조회에 대한 결과 콜백 (메이트 List)
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryProposedMates(ProposedType type, long index, long count, HSPAmigoMatesCB callback)
	{
		// Paged query: index is the start offset and count is the page size. Both are longs, in
		// that order after type.
		HspNativeBridge.AmigoCall(7, callback, type, index, count);
	}

	/**
	 * 메이트 관계인 회원 목록에 대한 건수를 조회하기 위한 API
	 *
	 * @param callback 메이트 관계인 회원 건수 조회에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryAmigoMatesCount(HSPAmigoMatesCountCB callback)
	{
		HspNativeBridge.AmigoCall(8, callback);
	}

	/**
	 * 메이트 관계인 회원 목록을 조회하기 위한 API
	 *
	 * @param index    메이트 관계인 회원 목록 조회 시작 인덱스
	 * @param count    메이트 관계인 회원 건수 조회 시작 인덱스
	 * @param callback 메이트 관계인 회원 목록 조회에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryAmigoMates(long index, long count, HSPAmigoMatesCB callback)
	{
		// Same paging pair as code 7, but without a type argument.
		HspNativeBridge.AmigoCall(9, callback, index, count);
	}

	/**
	 * 차단시킨 회원의 건수를 조회하기 위한 API
	 *
	 * @param callback 차단시킨 회원 건수 조회에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryAmigoBlockingMembersCount(HSPAmigoMatesCountCB callback)
	{
		HspNativeBridge.AmigoCall(10, callback);
	}

	/**
	 * 차단시킨 회원 목록을 조회하기 위한 API
	 *
	 * @param index    차단시킨 회원 목록 조회 시작 인덱스
	 * @param count    차단시킨 회원 목록 조회 시작 인덱스
	 * @param callback 차단시킨 회원 목록 조회에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryAmigoBlockingMembers(long index, long count, HSPAmigoMatesCB callback)
	{
		HspNativeBridge.AmigoCall(11, callback, index, count);
	}

	/**
	 * 지정한 회원들과의 관계코드를 확인하기 위한 API
	 *
	 * @param memberNos 관계코드를 확인한 하고자 하는 회원번호 목록
	 * @param callback  해당 회원들이 포함된 회원번호 관계 코드 정보에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QueryRelations(List<long> memberNos, HSPAmigoRelationsCB callback)
	{
		HspNativeBridge.AmigoCall(12, callback, memberNos);
	}

	/**
	 * 메이트에 사회적 기여도를 지정 혹은 발행해주기 위한 API
	 *
	 * @param type        사회적 기여도 등록 모드 타입<br/>
	 *                    - 등록모드 : 사회적인 기여도가 존재하지 않을 경우, 해당 회원에 대한<br/>
	 *                    사회적인 기여도를 신규 등록하는 모드 (SOCIAL_POINT_ADD)<br/>
	 *                    - 업데이트 모드 : 해당 회원에 대한 사회적인 기여도를 신규로 등록하거나,<br/>
	 *                    이미 등록된 기여도의 값을 보정하는 모드 (SOCIAL_POINT_UPDATE)
	 * @param memberNo    사회적 기여도를 추가 혹은 업데이트하고자 하는 회원번호
	 * @param socialPoint 추가 혹은 업데이트를 하고자 하는 사회적 기여도 값
	 * @param callback    사회적인 기여도 등록/보정에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPIllegalArgumentException memberNo 이 0 이하일 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void RequestSetSocialPoint(SocialPointType type, long memberNo, long socialPoint, HSPAmigoCB callback)
	{
		// The SocialPointType is cast to int, giving 0 for add and 1 for update. It is followed by
		// the target member and the point value, in that order.
		HspNativeBridge.AmigoCall(13, callback, (int)type, memberNo, socialPoint);
	}

	/**
	 * 메이트의 사회적 기여도를 확인하기 위한 API
	 *
	 * @param memberNo 사회적 기여도를 확인하고자 하는 회원번호
	 * @param callback 사회적 기여도 확인에 대한 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPIllegalArgumentException memberNo 이 0 이하일 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void QuerySocialPoint(long memberNo, HSPAmigoQuerySocialPointCB callback)
	{
		HspNativeBridge.AmigoCall(14, callback, memberNo);
	}

	/**
	 * 메이트의 게임데이터를 게임사별로 지정해주기 위한 API
	 *
	 * @param memberNo  게임데이터를 지정하고자 하는 회원번호
	 * @param extraData 지정하고자 하는 게임데이터
	 * @param callback  게임데이터 지정에 대한 결과 콜백
	 * @throws HSPConnectionException    서버 HTTP 연결시 오류 발생시
	 * @throws HSPIllegalArgumentException memberNo 이 0 이하일 경우<br/>
	 *                                   데이터의 Null 인 경우
	 * @throws HSPUnauthorizedException  Login이 되어있지 않은 경우
	 */
	public static void RequestSetExtraData(long memberNo, string extraData, HSPAmigoCB callback)
	{
		HspNativeBridge.AmigoCall(15, callback, memberNo, extraData);
	}

	/**
	 * 메이트에 설정한 게임 데이터를 게임사별로 확인하기 위한 API
	 *
	 * @param memberNo 게임데이터를 지정한 회원번호
	 * @param callback 게임데이터 지정에 대한 결과 콜백
	 * @throws HSPConnectionException    서버 HTTP 연결시 오류 발생시
	 * @throws HSPIllegalArgumentException memberNo 이 0 이하일 경우<br/>
	 *                                   데이터의 Null 인 경우
	 * @throws HSPUnauthorizedException  Login이 되어있지 않은 경우
	 */
	public static void QueryExtraData(long memberNo, HSPAmigoQueryExtraDataCB callback)
	{
		HspNativeBridge.AmigoCall(16, callback, memberNo);
	}

	/**
     * 지정한 회원들과의 관계코드를 확인하기 위한 API
     * @param memberNos 관계코드를 확인한 하고자 하는 회원번호 목록
     * @param callback 해당 회원들이 포함된 회원번호 관계 코드 정보에 대한 결과 콜백
     * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
     * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
     * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
     * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
     */
    public static void QueryRelationsAll(List<long> memberNos, HSPAmigoRelationsCB callback)
	{
		// Code 17 takes the same arguments as QueryRelations (code 12) but maps to a separate
		// native operation.
		HspNativeBridge.AmigoCall(17, callback, memberNos);
	}

    /**
    * 다른 회원을 내가 팔로우 하기 위한 API
    *
    * @param memberNos 팔로우를 신청하고자 하는 회원들의 회원번호 목록
    * @param callback 팔로우 신청 결과 콜백
    * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
    */
    public static void RequestSetFollowers(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(18, callback, memberNos);
	}

    /**
    * 다른 회원의 팔로우를 해제하기 위한 API
    *
    * @param memberNos 팔로우 해제를 하고자 하는 회원들의 회원번호 목록
    * @param callback 팔로워 해제 결과 콜백
    * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
    */
    public static void DismissFollowers(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(19, callback, memberNos);
	}

    /**
    * 팔로워 건수 또는 팔로이 건수 조회하기 위한 API
    *
    * @param type 내가 팔로워(FOLLOWER) / 내가 팔로이(FOLLOWEE) / 맞팔(MUTUAL_FOLLOW)
    * @param callback 팔로워 취득 결과 콜백
    * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
    */
    public static void QueryFollowingCount(FollowingType type, HSPAmigoMatesCountCB callback)
	{
		// The FollowingType is cast to int: 0 for follower, 1 for followee, 2 for mutual.
		HspNativeBridge.AmigoCall(20, callback, (int)type);
	}

    /**
    * 팔로워 건수 또는 팔로이 건수 조회하기 위한 API
    *
    * @param type 내가 팔로워(FOLLOWER) / 내가 팔로이(FOLLOWEE) / 맞팔(MUTUAL_FOLLOW)
    * @param index 팔로워 목록에 대한 조회 시작 인덱스
    * @param count 팔로워 목록 조회 건수
    * @param callback 팔로워 취득 결과 콜백
    * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
    */
    public static void QueryFollowingList(FollowingType type, long index, long count, HSPAmigoMatesCB callback)
	{
		HspNativeBridge.AmigoCall(21, callback, (int)type, index, count);
	}

    /**
    * 현재 최대 제한 건수를 조회하기 위한 API
    *
    * @param callback 팔로워 취득 결과 콜백
    * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
    */
    public static void QueryMatesLimitCount(HSPAmigoMatesCountCB callback)
	{
		HspNativeBridge.AmigoCall(22, callback);
	}

	/**
	* 메이트 차단하기 위한 API
	*
	* @param memberNos 메이트 차단을 하고자 하는 회원들의 회원번호 목록
	* @param callback 메이트 차단을 하고자 하는 결과 콜백
	* @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	*/
	public static void BlockProposalMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(23, callback, memberNos);
	}

	/**
	* 메이트 차단해제하기 위한 API
	*
	* @param memberNos 메이트 차단해제를 하고자 하는 회원들의 회원번호 목록
	* @param callback 메이트 차단해제을 하고자 하는 결과 콜백
	* @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
    * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
    * @throws HSPNotFoundException HSP API URL 이 올바르지 않을때 발생하는 예외
    * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	*/
	public static void CancelBlockMates(List<long> memberNos, HSPAmigoRelationResultCB callback)
	{
		HspNativeBridge.AmigoCall(24, callback, memberNos);
	}

	/**
	 * 메이트 자동으로 신청을 수락처리하기 위한 API
	 *
	 * @param memberNos  메이트 자동으로 수락을 하고자 하는 게이머들의 회원번호 목록
	 * @param callback   메이트 수락 결과 콜백
	 * @throws HSPConnectionException 서버 HTTP 연결시 오류 발생시
	 * @throws HSPUnmarshallException 결과값을 바인딩 시 예외 발생시
	 * @throws HSPIllegalArgumentException memberNo 의 목록이 null인 경우
	 * @throws HSPUnauthorizedException Login이 되어있지 않은 경우
	 */
	public static void RequestAutoAddMates(List<long> memberNos, HSPAmigoCB callback)
	{
		// Unlike the other list-based relation calls, this one reports only an overall HSPResult
		// and gives no per-member results.
		HspNativeBridge.AmigoCall(25, callback, memberNos);
	}
}
