using UnityEngine;

//japan - Jap, chinese - Chin
public enum lang {eng , pol , spa , fra , ita , de , bra , ru , jap , chin}
