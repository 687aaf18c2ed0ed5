/*
 * Registers an excluded email address after normalizing it and rejecting duplicates, and reports
 * the outcome as a success flag and message. The generic CRUD calls come from GenericService over
 * the same repository.
 */
using Domain;
using Domain.DTOs.Email;
using DataLayer;
using AutoMapper;
using BusinessLayer.Generico;

namespace BusinessLayer.EmailExcluido;

public class CorreoExcluidoService : GenericService<CorreoExcluido>, ICorreoExcluidoService
{
    readonly ICorreoExcluidoRepository _correoExcluidoRepository;
    readonly IMapper _mapper;

    public CorreoExcluidoService(ICorreoExcluidoRepository correoExcluidoRepository, IMapper mapper) : base(correoExcluidoRepository)
    {
        _correoExcluidoRepository = correoExcluidoRepository;
        _mapper = mapper;
    }

    //validar que no hayan correos repetidos
    public async Task<(bool Respuesta, string Mensaje)> Add(CorreoExcluidoDTOCreate correoExcluidoDTOCreate)
    {
        CorreoExcluido correo = _mapper.Map<CorreoExcluido>(correoExcluidoDTOCreate);

        correo.Correo = correoExcluidoDTOCreate.Correo.Trim().ToLower();

        var routeValues = new Dictionary<string, object> { { "Correo", correo.Correo } };
        if (await _correoExcluidoRepository.Exists<CorreoExcluido>(routeValues))
        {
            return (false, $"ya existe un registro con el correo {correo.Correo} ");
        }

       await _correoExcluidoRepository.Add(correo);
       return (true, $"Creado " );
    }
}
