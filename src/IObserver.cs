/*
 * Declares subscribe and unsubscribe pairs for callbacks of zero to four arguments, each generic
 * arity repeating the plain one with an Action of matching type parameters.
 */
using System;

public interface IObserver {
	void Subscribe(Action act);
	void Unsubscribe(Action act);
}

public interface IObserver<T1> {
	void Subscribe(Action<T1> act);
	void Unsubscribe(Action<T1> act);
}

public interface IObserver<T1, T2> {
	void Subscribe(Action<T1, T2> act);
	void Unsubscribe(Action<T1, T2> act);
}

public interface IObserver<T1, T2, T3> {
	void Subscribe(Action<T1, T2, T3> act);
	void Unsubscribe(Action<T1, T2, T3> act);
}

public interface IObserver<T1, T2, T3, T4> {
	void Subscribe(Action<T1, T2, T3, T4> act);
	void Unsubscribe(Action<T1, T2, T3, T4> act);
}
