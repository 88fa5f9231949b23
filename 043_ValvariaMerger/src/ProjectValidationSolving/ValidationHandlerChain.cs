/*
 * Assembles handlers into a chain and returns its head. Add pushes factory functions onto a stack,
 * and Build pops them so the last-added factory runs first with null and each earlier one receives
 * the handler built after it. Example: Add(a).Add(b) makes Build call b(null), then
 * a(thatHandler), and return a's handler.
 */
using System;
using System.Collections.Generic;
using Valvaria.Merger.ProjectValidationSolving.Handlers;

namespace Valvaria.Merger.ProjectValidationSolving;

public class ValidationHandlerChain
{
    private readonly Stack<Func<ValidationSolverHandler, ValidationSolverHandler>> _handlers = new();

    public ValidationHandlerChain Add(Func<ValidationSolverHandler, ValidationSolverHandler> createHandlerFunc)
    {
        ArgumentNullException.ThrowIfNull(createHandlerFunc);

        _handlers.Push(createHandlerFunc);
        return this;
    }

    public ValidationHandlerChain AddIf(bool predicate, Func<ValidationSolverHandler, ValidationSolverHandler> createHandlerFunc)
    {
        if (!predicate)
            return this;

        return Add(createHandlerFunc);
    }

    /// <summary>
    /// Lets a group of Add calls be applied or skipped together.
    /// </summary>
    public ValidationHandlerChain When(bool predicate, Func<ValidationHandlerChain, ValidationHandlerChain> configure)
    {
        ArgumentNullException.ThrowIfNull(configure);

        if (!predicate)
            return this;

        return configure(this);
    }

    public ValidationSolverHandler Build()
    {
        if (_handlers.Count == 0)
            throw new InvalidOperationException("Must add at least one handler");

        ValidationSolverHandler? handler = null;

        // Popping empties the stack, so a second Build on the same chain throws.
        while (_handlers.Count > 0)
        {
            handler = _handlers.Pop()(handler) ?? throw new InvalidOperationException("CreateHandlerFunc passed to Add() method cannot return null. It has to return ValidationSolverHandler.");
        }

        return handler;
    }
}
