/// <summary>
/// Named callback signatures. MessageIncomeHandler and BoolStringMessageParameterHandler share the
/// shape bool, string, RtmMessages.Message, but they are distinct delegate types and do not convert
/// into each other.
/// </summary>
public delegate void ParticipantParameterHandler(RtmParticipant participant);
public delegate void NoParameterHandler();
public delegate void BoolParameterHandler(bool parameter);
public delegate void FloatParameterHandler(float parameter);
public delegate void StringListParameterHandler(string[] parameter);
public delegate void BoolStringMessageParameterHandler(bool parameter1, string parameter2, RtmMessages.Message message);
public delegate void MessageIncomeHandler(bool isReliable, string senderId, global::RtmMessages.Message message);
